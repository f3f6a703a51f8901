/*
 * Runs two background queries for a capital cost detail panel: a main query driven by a
 * SeniorQueryEntity, and an extension query for one detail row. Each public method first asks the
 * shared AsyncManager whether its own worker is already running. If it is, the method logs a
 * warning and drops the request; otherwise it starts the worker. The worker calls DataService and
 * passes the resulting list to a view callback through CallView.
 */
using O.Common.GlobalContext;
using O.Common.Thread;
using System.Collections.Generic;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    public class CapitalCostDetailPresenter : ICapitalCostDetailPresenter
    {
        private ICapitalCostDetailPanel _view;
        private DataService _dataService;
        private AsyncManager _async;

        public CapitalCostDetailPresenter(ICapitalCostDetailPanel view)
        {
            _view = view;
            _dataService = new DataService();
            // The AsyncManager is built from the view's FailHandle, so _view must be assigned
            // before this line or it would be dereferenced while still null.
            _async = new AsyncManager(_view.FailHandle);
        }
        public void QueryInfo(SeniorQueryEntity entity)
        {
            // A call made while the worker is busy is not queued, so its entity is never queried
            // and the view receives no callback for it.
            if (_async.IsRunning<SeniorQueryEntity>(this.QueryInfoInner))
            {
                GContext.Get<ILogManager>().LogCache_Warn("StockPortfolios", "正在后台查询中，请稍后");
                return;
            }
            _async.BeginInvoke<SeniorQueryEntity>(this.QueryInfoInner, entity);
        }
        private void QueryInfoInner(AsyncContext context, SeniorQueryEntity entity)
        {
            List<CapitalCostDetailEntity> result = _dataService.QueryCapitalCostDetailInfo(entity);
            // The worker does not call the view directly; CallView hands the list to
            // QueryComplete.
            _async.CallView<List<CapitalCostDetailEntity>>(_view.QueryComplete, result);
        }
        /// <summary>
        /// 查询寄存科目详情
        /// </summary>
        /// <param name="entity"></param>
        public void QueryExtInfo(CapitalCostDetailEntity entity)
        {
            // This check names only QueryExtInfoInner, so it is a separate guard from the one
            // QueryInfo uses.
            if (_async.IsRunning<CapitalCostDetailEntity>(this.QueryExtInfoInner))
            {
                GContext.Get<ILogManager>().LogCache_Warn("StockPortfolios", "正在后台查询中，请稍后");
                return;
            }
            _async.BeginInvoke<CapitalCostDetailEntity>(this.QueryExtInfoInner, entity);
        }
        private void QueryExtInfoInner(AsyncContext context, CapitalCostDetailEntity entity)
        {
            List<ExtFinancingEntity> result = _dataService.QueryExtInfo(entity);
            _async.CallView<List<ExtFinancingEntity>>(_view.QueryExtComplete, result);
        }
    }
}
