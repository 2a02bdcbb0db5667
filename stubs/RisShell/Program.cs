// Stand-in for the RIS shell that hosts the Mass Scheduling module: reads its settings from the command line,
// loads the module and opens what the command line names, as the RIS worklists do.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RisServer;

namespace RisShell
{
    public static class Program
    {
        /// <summary>
        /// RisShell.exe [--data FILE] [--user ID] [--type KEY] [--group KEY [--name NAME]]... [--patient KEY]...
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string sUserID = Environment.UserName;
            decimal dScreeningGroupTypeKey = 1;
            List<KeyValuePair<string, string>> toOpen = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": RisDatabase.Open(args[i + 1]); break;
                    case "--user": sUserID = args[i + 1]; break;
                    case "--type": dScreeningGroupTypeKey = decimal.Parse(args[i + 1]); break;
                    default: toOpen.Add(new KeyValuePair<string, string>(args[i], args[i + 1])); break;
                }
            }

            ShellForm shell = new ShellForm(sUserID, dScreeningGroupTypeKey);
            shell.Shown += delegate
            {
                decimal dGroupKey = 0;
                foreach (KeyValuePair<string, string> item in toOpen)
                {
                    if (item.Key == "--group")
                        shell.OpenGroup(dGroupKey = decimal.Parse(item.Value));
                    else if (item.Key == "--name")
                        shell.RenameGroup(dGroupKey, item.Value);
                    else if (item.Key == "--patient")
                        shell.OpenPatient(decimal.Parse(item.Value));
                }
            };
            Application.Run(shell);
        }
    }
}
