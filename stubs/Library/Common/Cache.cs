// Stand-in for the client program's caches (O.BizCommon.Cache, not available): stocks and operators
// read from the stand-in data files under stubs/data. The host loads the stocks only for the
// markets that a menu's [MenuRequiredCache] names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace O.BizCommon.Cache
{
    public interface IStockCache
    {
        string ReportCode { get; }
        int MarketNo { get; }
        string StockName { get; }
    }

    public interface IClientCacheReader
    {
        StockCacheTable Stock { get; }
        OperatorCacheTable Operator { get; }
    }

    public class StockCache : IStockCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public string StockName { get; set; }
    }

    public class OperatorCache
    {
        public int OperatorNo { get; set; }
        public string OperatorName { get; set; }
    }

    public class StockCacheTable
    {
        private readonly List<IStockCache> _stocks;

        public StockCacheTable(IEnumerable<IStockCache> stocks)
        {
            _stocks = stocks.ToList();
        }

        public IEnumerable<IStockCache> All
        {
            get { return _stocks; }
        }

        /// <summary>
        /// The stock of that code and market, or null when the cache does not hold it.
        /// </summary>
        public IStockCache GetPK(string reportCode, int marketNo, bool reload)
        {
            return _stocks.FirstOrDefault(s => s.ReportCode == reportCode && s.MarketNo == marketNo);
        }
    }

    public class OperatorCacheTable
    {
        private readonly List<OperatorCache> _operators;

        public OperatorCacheTable(IEnumerable<OperatorCache> operators)
        {
            _operators = operators.ToList();
        }

        public OperatorCache GetPK(int operatorNo, bool reload)
        {
            return _operators.FirstOrDefault(o => o.OperatorNo == operatorNo);
        }
    }

    public class ClientCacheReader : IClientCacheReader
    {
        /// <summary>
        /// Loads the operators, and the stocks of the given markets, from the data folder.
        /// </summary>
        public ClientCacheReader(string dataFolder, ICollection<int> markets)
        {
            Stock = new StockCacheTable(StandIns.DataFile.Load<StockCache>(dataFolder, "stocks.tsv").Where(s => markets.Contains(s.MarketNo)));
            Operator = new OperatorCacheTable(StandIns.DataFile.Load<OperatorCache>(dataFolder, "operators.tsv"));
        }

        public StockCacheTable Stock { get; }
        public OperatorCacheTable Operator { get; }
    }
}

namespace StandIns
{
    /// <summary>
    /// Reads a tab-separated data file whose first line names the properties of T.
    /// </summary>
    public static class DataFile
    {
        public static List<T> Load<T>(string folder, string name) where T : new()
        {
            string[] lines = File.ReadAllLines(Path.Combine(folder, name)).Where(l => l.Trim() != "").ToArray();
            PropertyInfo[] columns = lines[0].Split('\t').Select(h => typeof(T).GetProperty(h)).ToArray();
            return lines.Skip(1).Select(line =>
            {
                T row = new T();
                string[] cells = line.Split('\t');
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i].SetValue(row, Convert.ChangeType(cells[i], columns[i].PropertyType, CultureInfo.InvariantCulture), null);
                }
                return row;
            }).ToList();
        }
    }
}
