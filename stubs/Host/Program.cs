// Stand-in for the client program that loads the menu (not available): it does the host's part
// and no more. It loads the client caches that the menu's [MenuRequiredCache] asks for, registers
// the stand-in services with GContext, shows the menu docked in its main window, and calls
// RefreshData on F5, the host's refresh.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.LogicServiceOP;
using O.Menu.Manage.StockPortfolios;
using StandIns;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Start(int.Parse(ConfigurationManager.AppSettings["OperatorNo"]));
            Application.Run(CreateMainWindow());
        }

        /// <summary>
        /// Registers fresh services over the stand-in data, with changes made by that operator.
        /// </summary>
        public static void Start(int operatorNo)
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(LogicServiceStore).Assembly.Location), "data");
            MenuRequiredCacheAttribute required = typeof(StockPortfoliosView).GetCustomAttribute<MenuRequiredCacheAttribute>();
            // The condition reads "market_no:1,2,10": the stock cache holds those markets only.
            int[] markets = required.Condition.Split(':')[1].Split(',').Select(int.Parse).ToArray();
            GContext.Register<ILogManager>(new ConsoleLogManager());
            GContext.Register<IClientCacheReader>(new ClientCacheReader(data, markets));
            GContext.Register(new LSControllerOP(new LogicServiceStore(data, operatorNo)));
        }

        public static Form CreateMainWindow()
        {
            StockPortfoliosView view = new StockPortfoliosView { Dock = DockStyle.Fill };
            Form window = new Form { Text = "证券投资资产", KeyPreview = true, Width = 1000, Height = 640 };
            window.Controls.Add(view);
            window.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.F5)
                {
                    view.RefreshData();
                }
            };
            return window;
        }
    }
}
