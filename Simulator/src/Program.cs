using System;
using System.Configuration;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// The board simulator: "Simulator.exe [board]" serves the pipes of one simulated board and
    /// shows its form. The board is the name the host configures the controller with: EX35A
    /// (the default) shows FormEX35; a Lambda type (LD5M, LDM3, LDNE, LD5M-04, LDM3-04, LDNE-04,
    /// LD21B, LD20B) shows FormLambda5M.
    /// </summary>
    public static class Program
    {
        public static EX35 EX35;
        internal static Lambda lambda;
        public static string TypeName;
        private static FormLambda5M lambdaForm;
        private static readonly string[] LambdaTypes = { "LD5M", "LDM3", "LDNE", "LD5M-04", "LDM3-04", "LDNE-04", "LD21B", "LD20B" };

        [STAThread]
        public static void Main(string[] args)
        {
            string board = args.Length > 0 ? args[0] : "EX35A";
            if (board != "EX35A" && Array.IndexOf(LambdaTypes, board) < 0)
            {
                Console.Error.WriteLine("Simulator.exe [EX35A | " + string.Join(" | ", LambdaTypes) + "]");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (board == "EX35A")
            {
                EX35 = new EX35();
                EX35.Start(board);
                Application.Run(new FormEX35());
                return;
            }
            TypeName = board;
            bool ld2x = board == "LD21B" || board == "LD20B";
            lambda = new Lambda(board == "LDM3" ? 24 : 16, ld2x ? 38 : 28, ld2x ? 18 : 8, 1, 1, 1, board);
            lambda.ProcessConfigAxeInfo(ref TypeName);
            lambda.Start(board);
            lambdaForm = new FormLambda5M();
            Application.Run(lambdaForm);
        }

        /// <summary>
        /// Shows an error of the simulated board on the Lambda form's status bar.
        /// </summary>
        public static void ErrorHandler(string msg)
        {
            if (lambdaForm != null && lambdaForm.IsHandleCreated)
                lambdaForm.BeginInvoke(new Action<string>(lambdaForm.ErrorHandler), msg);
        }

        /// <summary>
        /// A data path from the program's settings (Simulator.exe.config).
        /// </summary>
        internal static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
