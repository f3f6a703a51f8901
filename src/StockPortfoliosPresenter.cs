/*
 * Drives the key project panel. The list query and the per-project history query run in the
 * background through AsyncManager, and each is guarded so that only one instance of that worker
 * runs at a time. Their results reach the view through QueryComplete and QueryHisComplete. Add,
 * modify, delete, cost adjustment and team lookup call DataService directly on the caller's
 * thread, and the team list is returned rather than delivered through a callback.
 */
using O.Common.GlobalContext;
using O.Common.Thread;
using System.Collections.Generic;
using System.Windows.Forms;

namespace O.Menu.Manage.StockPortfolios
{
    public class StockPortfoliosPresenter : IStockPortfoliosPresenter
    {
        private IStockPortfoliosPanel _view;
        private DataService _dataService;
        private AsyncManager _async;

        public StockPortfoliosPresenter(IStockPortfoliosPanel view)
        {
            _view = view;
            _dataService = new DataService();
            // FailHandle comes from _view, so _view must be set before this line.
            _async = new AsyncManager(_view.FailHandle);
        }
        public void QueryInfo(SeniorQueryEntity entity)
        {
            if (_async.IsRunning<SeniorQueryEntity>(this.QueryInfoInner))
            {
                GContext.Get<ILogManager>().LogCache_Warn("StockPortfolios", "正在后台查询中，请稍后");
                return;
            }
            _async.BeginInvoke<SeniorQueryEntity>(this.QueryInfoInner, entity);
        }
        private void QueryInfoInner(AsyncContext context, SeniorQueryEntity entity)
        {
            List<StockPortfoliosEntity> result = _dataService.QueryInfo(entity);
            _async.CallView<List<StockPortfoliosEntity>>(_view.QueryComplete, result);
        }
        public void AddInfo(StockPortfoliosEntity entity)
        {
            // This does not re-run QueryInfo, so the grid shows the change only after the caller
            // queries again.
            _dataService.AddInfo(entity);
        }
        public void ModifyInfo(StockPortfoliosEntity entity)
        {
            _dataService.ModifyInfo(entity);
        }
        public void DelInfo(int id)
        {
            _dataService.DelInfo(id);
        }
        public void adjustAllCapitalCost(StockPortfoliosEntity entity)
        {
            _dataService.AdjustAllCapitalCost(entity);
        }
        /// <summary>
        /// 查询投资团队基础数据
        /// </summary>
        public List<InvestmentTeamEntity> QueryTeamInfo()
        {
            // This runs synchronously and blocks the caller until DataService returns.
            return _dataService.QueryTeamInfo();
        }
        /// <summary>
        /// 查询重点项目历史数据
        /// </summary>
        public void QueryHisInfo(int id)
        {
            // While one history query runs, a request for a different id is dropped rather than
            // replacing the running one.
            if (_async.IsRunning<int>(this.QueryHisInfoInner))
            {
                GContext.Get<ILogManager>().LogCache_Warn("StockPortfolios", "正在后台查询中，请稍后");
                return;
            }
            _async.BeginInvoke<int>(this.QueryHisInfoInner, id);
        }
        private void QueryHisInfoInner(AsyncContext context, int id)
        {
            List<StockPortfoliosHisEntity> result = _dataService.QueryHisInfo(id);
            // The result list goes to QueryHisComplete, not QueryComplete, so history rows never
            // reach the main list callback.
            _async.CallView<List<StockPortfoliosHisEntity>>(_view.QueryHisComplete, result);
        }
    }
}
