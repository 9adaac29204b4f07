    using System;
    using System.Windows.Forms;

    static class Program
    {
        //Runs the board as the main window
        [STAThread]
        static void Main()
        {
            Application.Run(new Board());
        }
    }
