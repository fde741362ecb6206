using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydaRio.Tests
{
    /// <summary>
    /// Shows FrmMain as Program.Main does, on an STA thread whose messages the test pumps,
    /// and drives its controls and grid events.
    /// </summary>
    static class Ui
    {
        // Mono's WinForms posts every await continuation to the first thread that made a control,
        // so all tests share one UI thread.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<FrmMain> test)
        {
            Exception failure = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    using (var form = new FrmMain())
                    {
                        form.Show();
                        test(form);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
                done.Set();
            });
            done.Wait();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        public static T Get<T>(FrmMain form, string field)
        {
            return (T)typeof(FrmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void WaitFor(Func<bool> done)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Chooses the discovery type and clicks Discover, then waits until the button is enabled
        /// again, which the pass does as its last step.
        /// </summary>
        public static DataGridView Discover(FrmMain form, string type)
        {
            Get<ComboBox>(form, "cbxDiscoveryType").SelectedItem = type;
            Get<NumericUpDown>(form, "numMaxWait").Value = 1;
            var button = Get<Button>(form, "btnDiscover");
            button.PerformClick();
            WaitFor(() => button.Enabled);
            return Get<DataGridView>(form, "panelGrid");
        }

        /// <summary>
        /// Raises a grid event through its protected On... method, as the grid does on input.
        /// </summary>
        public static void Raise(DataGridView grid, string method, EventArgs args)
        {
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(grid, new object[] { args });
        }

        public static string[] Column(DataGridView grid, string name)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells[name].Value)).ToArray();
        }

        /// <summary>
        /// The visible cells of the row with the given IP address.
        /// </summary>
        public static string[] Row(DataGridView grid, string ipAddress)
        {
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["IPAddres"].Value == ipAddress);
            return grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.Index)
                .Select(c => Convert.ToString(row.Cells[c.Index].Value)).ToArray();
        }
    }
}
