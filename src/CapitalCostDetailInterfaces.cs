/*
 * Defines a presenter contract whose query methods return nothing, paired with a panel contract
 * that accepts detail or extended-financing result lists, or an exception, through separate
 * callbacks.
 */
using O.BizControl.GridControls;
using System;
using System.Collections.Generic;

namespace O.Menu.Manage.StockPortfolios
{
    public interface ICapitalCostDetailPresenter
    {
        void QueryInfo(SeniorQueryEntity entity);
        void QueryExtInfo(CapitalCostDetailEntity entity);
    }

    public interface ICapitalCostDetailPanel
    {
        void FailHandle(Exception ex);
        void QueryComplete(List<CapitalCostDetailEntity> entities);
        void QueryExtComplete(List<ExtFinancingEntity> entities);
    }
}
