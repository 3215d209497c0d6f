/*
 * Starts the application: opens the database from the "Meltalix" connection string, builds the JPK
 * analysis module with that session in its context, and runs it as the main window.
 */
using Common.Analizer.View.Modules;
using Common.Core.View.Views;
using Meltalix.DB;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace Meltalix
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // If app.config has no "Meltalix" entry, the indexer returns null and reading
            // ConnectionString throws.
            Application.Run(CreateModule(ConfigurationManager.ConnectionStrings["Meltalix"].ConnectionString));
        }

        public static JpkAnalizerModule CreateModule(string connectionString)
        {
            // The session opened here serves the whole module through Context.DbSession.
            var module = new JpkAnalizerModule { Context = new ModuleContext { DbSession = Database.OpenSession(connectionString) } };
            // Sets the ribbon page caption and the window title.
            module.CreateMenu("Analiza JPK");
            return module;
        }
    }
}
