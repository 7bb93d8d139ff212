using System;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// The board simulator: "Simulator.exe [board]" serves the pipes of one simulated board and
    /// shows its form. The board is the name the host configures the controller with: EX35A
    /// (the default) shows FormEX35.
    /// </summary>
    public static class Program
    {
        public static EX35 EX35;

        [STAThread]
        public static void Main(string[] args)
        {
            string board = args.Length > 0 ? args[0] : "EX35A";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            EX35 = new EX35();
            EX35.Start(board);
            Application.Run(new FormEX35());
        }
    }
}
