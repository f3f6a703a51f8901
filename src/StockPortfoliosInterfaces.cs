/*
 * Pairs a portfolio presenter contract covering query, add, modify, delete, capital cost
 * adjustment and history lookup with a panel contract that takes query results, history results or
 * an exception.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    public interface IStockPortfoliosPresenter
    {
        void QueryInfo(SeniorQueryEntity entity);
        void AddInfo(StockPortfoliosEntity entity);
        void ModifyInfo(StockPortfoliosEntity entity);
        void DelInfo(int id);
        void adjustAllCapitalCost(StockPortfoliosEntity entity);
        /// <summary>
        /// Unlike every other presenter member here, this one returns its team list directly
        /// instead of void.
        /// </summary>
        List<InvestmentTeamEntity> QueryTeamInfo();
        void QueryHisInfo(int id);
    }

    public interface IStockPortfoliosPanel
    {
        void FailHandle(Exception ex);
        void QueryComplete(List<StockPortfoliosEntity> entities);
        void QueryHisComplete(List<StockPortfoliosHisEntity> entities);
    }
}
