/*
 * Wraps each securities-investment operation in a single call to an LS_证券投资管理_ controller obtained
 * through GContext.Get<LSControllerOP>(). Each method copies fields from a UI entity into an
 * LSINPUT object, calls the controller and checks ErrorNo; the query methods then map Rows back to
 * UI entities with LINQ. Rates use two scales: the controller's YearRate is multiplied by 100 on
 * the way out, and CostRate is divided by 100 on the way in. Failures leave as an OException with
 * a client-facing message. The class holds no state, and QueryHisInfo reuses QueryInfo instead of
 * calling a controller of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.Common.LogicServiceOP;
using O.Common.GlobalContext;
using O.Common.Public;

namespace O.Menu.Manage.StockPortfolios
{
    /// <summary>
    /// 证券投资管理数据服务层
    /// </summary>
    public class DataService
    {
        #region 查询证券投资列表

        /// <summary>
        /// 查询证券投资列表
        /// </summary>
        public List<StockPortfoliosEntity> QueryInfo(SeniorQueryEntity entity)
        {
            // Everything in this block is caught below and rethrown inside a new OException with
            // the same message, including the OException raised on a non-zero ErrorNo, so callers
            // see two nested layers.
            try
            {
                LSOUTPUT_证券投资管理_查询 spOut = null;
                // Copies the search criteria across, with PortfoliosTypeIdlist going to
                // FundTypeList and teamIdlist going to ItemList; values are passed unchanged and
                // no filtering is done here.
                LSINPUT_证券投资管理_查询 spInput = new LSINPUT_证券投资管理_查询()
                {
                    ActiveState = entity.ActiveState,
                    FundTypeList = entity.PortfoliosTypeIdlist,
                    ItemList = entity.teamIdlist,
                    MarketNo = entity.MarketNo,
                    ReportCode = entity.ReportCode,
                    SerialNo = entity.SerialNo
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_查询.Call(spInput);

                // A non-zero ErrorNo means the controller reported a failure, and its ErrorInfo
                // text becomes the exception's detail.
                if (spOut.ErrorNo != 0)
                {
                    throw new OException("获取证券投资列表失败！", spOut.ErrorInfo, true);
                }

                // Maps each returned row to the UI's names: SerialNo becomes id, TotalAsset
                // becomes InitialMoney and TotalCost becomes AllCapitalCost. YearRate is scaled to
                // a percentage, so a row rate of 0.035 shows as a CostRate of 3.5. An empty Rows
                // set gives an empty list.
                return spOut.Rows.Select(p => new StockPortfoliosEntity
                {
                    ActiveState = p.ActiveState,
                    MainBusiness = p.Description,
                    TeamId = p.FundgroupId,
                    teamName = p.FundgroupName,
                    InterestDays = p.InterestDays,
                    InvestContractType = p.InvestContractType,
                    OpenDay = p.ListingDate,
                    MarketNo = p.MarketNo,
                    ModifyDate = p.ModifyDate,
                    ModifyOperator = p.ModifyOperator,
                    goodInfo = p.PositionTypeName,
                    Remark = p.RemarkLong,
                    ReportCode = p.ReportCode,
                    id = p.SerialNo,
                    InitialMoney = p.TotalAsset,
                    AllCapitalCost = p.TotalCost,
                    CostRate = p.YearRate * 100
                }).ToList();


            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("获取证券投资列表失败！", ex, true);
            }
        }
        #endregion

        #region 增加证券投资资产组合

        /// <summary>
        /// 增加证券投资资产
        /// </summary>
        public void AddInfo(StockPortfoliosEntity entity)
        {
            try
            {
                LSOUTPUT_证券投资管理_新增 spOut = null;
                // Builds the insert input from the form entity; SerialNo, ActiveState and
                // TotalCost are not set. CostRate goes back to the controller's scale, the inverse
                // of QueryInfo, so a CostRate of 3.5 is sent as 3.5 / 100.
                LSINPUT_证券投资管理_新增 spInput = new LSINPUT_证券投资管理_新增()
                {
                    Description = entity.MainBusiness,
                    FundgroupId = entity.TeamId,
                    InterestDays = entity.InterestDays,
                    InvestContractType = entity.InvestContractType,
                    ListingDate = entity.OpenDay,
                    MarketNo = entity.MarketNo,
                    PositionTypeName = entity.goodInfo,
                    RemarkLong = entity.Remark,
                    ReportCode = entity.ReportCode,
                    TotalAsset = entity.InitialMoney,
                    YearRate = entity.CostRate / 100
                };

                // Only the output's error fields are read, so the caller gets no data back and
                // must call QueryInfo again to see the new record.
                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_新增.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("增加证券投资失败！", spOut.ErrorInfo, true);
                }

            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("增加证券投资失败！", ex, true);
            }
        }
        #endregion

        #region 修改证券投资

        /// <summary>
        /// 修改证券投资资产信息
        /// </summary>
        public void ModifyInfo(StockPortfoliosEntity entity)
        {
            try
            {
                LSOUTPUT_证券投资管理_修改 spOut = null;
                // The record is identified by SerialNo, taken from entity.id. MarketNo, ReportCode
                // and InvestContractType are not part of this input, so edits to them on the
                // entity are not sent. CostRate is divided by 100 as in AddInfo.
                LSINPUT_证券投资管理_修改 spInput = new LSINPUT_证券投资管理_修改
                {
                    SerialNo = entity.id,
                    Description = entity.MainBusiness,
                    FundgroupId = entity.TeamId,
                    InterestDays = entity.InterestDays,
                    ListingDate = entity.OpenDay,
                    PositionTypeName = entity.goodInfo,
                    RemarkLong = entity.Remark,
                    TotalAsset = entity.InitialMoney,
                    YearRate = entity.CostRate / 100
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_修改.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("修改证券投资失败！", spOut.ErrorInfo, true);
                }
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("修改证券投资失败！", ex, true);
            }
        }
        #endregion

        #region 删除证券投资

        /// <summary>
        /// 删除证券投资信息
        /// </summary>
        /// <param name="id">证券投资组合序列ID</param>
        public void DelInfo(int id)
        {
            try
            {
                LSOUTPUT_证券投资管理_删除 spOut = null;
                // Deletion is keyed only on the serial number; whether an unknown id is an error
                // is decided by the controller and shows only through ErrorNo.
                LSINPUT_证券投资管理_删除 spInput = new LSINPUT_证券投资管理_删除
                {
                    SerialNo = id
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_删除.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("删除证券投资列表失败！", spOut.ErrorInfo, true);
                }
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("删除证券投资列表失败！", ex, true);
            }
        }
        #endregion

        #region 查询证券投资明细

        /// <summary>
        /// 查询证券投资明细
        /// </summary>
        /// <param name="id">证券投资组合序列ID</param>
        /// <returns>查询结果</returns>
        public List<StockPortfoliosHisEntity> QueryHisInfo(int id)
        {
            try
            {
                // Reuses the portfolio query instead of a separate controller call; the criteria
                // carry only ActiveState '2' and this SerialNo, and every other filter stays at
                // its default.
                SeniorQueryEntity entity = new SeniorQueryEntity()
                {
                    ActiveState = '2',
                    SerialNo = id
                };

                // A failure in QueryInfo already arrives as an OException and is wrapped once more
                // by the catch below with this method's message.
                List<StockPortfoliosEntity> allInfoList = QueryInfo(entity);

                // Copies each row into the history entity field by field. ActiveState and
                // AllCapitalCost are not copied, and CostRate is already a percentage, so it is
                // not rescaled.
                return allInfoList.Select(p => new StockPortfoliosHisEntity()
                {
                    MainBusiness = p.MainBusiness,
                    TeamId = p.TeamId,
                    teamName = p.teamName,
                    InterestDays = p.InterestDays,
                    InvestContractType = p.InvestContractType,
                    OpenDay = p.OpenDay,
                    MarketNo = p.MarketNo,
                    ModifyDate = p.ModifyDate,
                    ModifyOperator = p.ModifyOperator,
                    goodInfo = p.goodInfo,
                    Remark = p.Remark,
                    ReportCode = p.ReportCode,
                    id = p.id,
                    InitialMoney = p.InitialMoney,
                    CostRate = p.CostRate
                }).ToList();
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("查询证券投资明细失败！", ex, true);
            }
        }

        #endregion

        #region 累计资金成本调整

        /// <summary>
        /// 累计资金成本调整
        /// </summary>
        public void AdjustAllCapitalCost(StockPortfoliosEntity entity)
        {
            try
            {
                LSOUTPUT_证券投资管理_累计资金成本调整 spOut = null;
                // Only the serial number and the new cumulative cost are sent; every other field
                // of the entity is ignored.
                LSINPUT_证券投资管理_累计资金成本调整 spInput = new LSINPUT_证券投资管理_累计资金成本调整()
                {
                    SerialNo = entity.id,
                    TotalCost = entity.AllCapitalCost
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_累计资金成本调整.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("累计资金成本调整失败！", spOut.ErrorInfo, true);
                }
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("累计资金成本调整失败！", ex, true);
            }
        }

        #endregion

        #region 查询团队列表

        /// <summary>
        /// 查询团队列表
        /// </summary>
        public List<InvestmentTeamEntity> QueryTeamInfo()
        {
            try
            {
                LSOUTPUT_证券投资管理_团队查询 spOut = null;
                LSINPUT_证券投资管理_团队查询 spInput = new LSINPUT_证券投资管理_团队查询();

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_团队查询.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("获取证券投资列表失败！", spOut.ErrorInfo, true);
                }

                // Projects each row to a team id and name, the same FundgroupId and FundgroupName
                // fields that QueryInfo exposes as TeamId and teamName.
                return spOut.Rows.Select(p => new InvestmentTeamEntity()
                {
                    TeamId = p.FundgroupId,
                    teamName = p.FundgroupName
                }).ToList();
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("获取证券投资列表失败！", ex, true);
            }

        }
        #endregion

        #region 资金成本明细查询
        /// <summary>
        /// 资金成本明细查询
        /// </summary>
        public List<CapitalCostDetailEntity> QueryCapitalCostDetailInfo(SeniorQueryEntity entity)
        {
            try
            {
                LSOUTPUT_证券投资管理_资金成本明细查询 spOut = null;
                // Only the date range, market and report code are sent; the criteria entity's
                // other fields are not used by this query.
                LSINPUT_证券投资管理_资金成本明细查询 spInput = new LSINPUT_证券投资管理_资金成本明细查询()
                {
                    BeginDate = entity.BeginDate,
                    EndDate = entity.EndDate,
                    MarketNo = entity.MarketNo,
                    ReportCode = entity.ReportCode
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_资金成本明细查询.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("获取证券投资列表失败！", spOut.ErrorInfo, true);
                }

                // Maps each cost row and multiplies YearRate by 100 again. SerialNo becomes pkid;
                // together with BusinessDate, MarketNo, ReportCode and CreateDate it holds the
                // keys that QueryExtInfo sends back for that row.
                return spOut.Rows.Select(p => new CapitalCostDetailEntity()
                {
                   TodayCostMoney = p.BalanceCostChange,
                   BusinessDate = p.BusinessDate,
                   ExternalFinancingMoney = p.FinanceDebit,
                   InterestDays = p.InterestDays,
                   PortfoliosTypeId = p.InvestContractType,
                   MarketNo = p.MarketNo,
                   ReportCode = p.ReportCode,
                   pkid = p.SerialNo,
                   TodayStockCostMoney = p.StockCost,
                   TodayTotalCostMoney = p.TotalCost,
                   CostRate = p.YearRate * 100,
                   CreateDate = p.CreateDate
                }).ToList();
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("获取证券投资列表失败！", ex, true);
            }
        }
        #endregion

        #region 资金成本计算明细查询
        /// <summary>
        /// 资金成本计算明细查询
        /// </summary>
        public List<ExtFinancingEntity> QueryExtInfo(CapitalCostDetailEntity entity)
        {
            try
            {
                LSOUTPUT_证券投资管理_资金成本计算明细查询 spOut = null;
                // Selects the financing lines behind one cost-detail row, using the keys that
                // QueryCapitalCostDetailInfo placed on its CapitalCostDetailEntity.
                LSINPUT_证券投资管理_资金成本计算明细查询 spInput = new LSINPUT_证券投资管理_资金成本计算明细查询()
                {
                    BusinessDate = entity.BusinessDate,
                    MarketNo = entity.MarketNo,
                    ReportCode = entity.ReportCode,
                    CreateDate = entity.CreateDate,
                    SerialNo = entity.pkid
                };

                spOut = GContext.Get<LSControllerOP>().LS_证券投资管理_资金成本计算明细查询.Call(spInput);

                if (spOut.ErrorNo != 0)
                {
                    throw new OException("获取证券投资列表失败！", spOut.ErrorInfo, true);
                }

                // Each row becomes a financing amount, its FirstValueDate shown as InterestDay,
                // and a percentage rate, so a YearRate of 0.04 shows as 4.
                return spOut.Rows.Select(p => new ExtFinancingEntity()
                {
                    ExternalFinancingMoney = p.FinanceDebit,
                    InterestDay = p.FirstValueDate,
                    YearRate = p.YearRate * 100
                }).ToList();
            }
            catch (Exception ex)
            {
                //给客户端的消息
                throw new OException("获取证券投资列表失败！", ex, true);
            }
        }
        #endregion
    }
}
