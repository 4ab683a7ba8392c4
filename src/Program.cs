using System;
using System.Windows.Forms;

namespace BIM_M_13x_SerialCom
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new BIM_M_13x_SerialCom_Form());
        }
    }
}
