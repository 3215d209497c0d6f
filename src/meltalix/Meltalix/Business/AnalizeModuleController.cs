/*
 * Reads and replaces the stored analysis results of one JPK file. Reading groups all of the file's
 * results by analysis type. Saving replaces one type's results at a time and leaves the other
 * types alone.
 */
using Common.Enums;
using Meltalix.DB.Model;
using NHibernate;
using NHibernate.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Meltalix.Business
{
    public class AnalizeModuleController
    {
        private readonly ISession session;

        public AnalizeModuleController(ISession session)
        {
            this.session = session;
        }

        public Dictionary<AnalizeType, List<JpkAnalizeResult>> GetAnalizeResults(JpkFile jpkFile)
        {
            // ToList loads the rows before GroupBy, so the grouping runs in memory. A type with no
            // stored results has no key in the dictionary.
            return this.session.Query<JpkAnalizeResult>().Where(r => r.JpkFile == jpkFile).ToList().GroupBy(r => r.AnalizeType).ToDictionary(g => g.Key, g => g.ToList());
        }

        public void SaveAnalizeResults(JpkFile jpkFile, List<JpkAnalizeResult> results, AnalizeType type)
        {
            using (var transaction = this.session.BeginTransaction())
            {
                // The bulk delete runs in the database without loading rows. Deleting and
                // inserting inside one transaction makes the replacement all or nothing.
                this.session.Query<JpkAnalizeResult>().Where(r => r.JpkFile == jpkFile && r.AnalizeType == type).Delete();
                foreach (var result in results)
                {
                    // Each result is stamped here, so callers need not set JpkFile or AnalizeType
                    // themselves.
                    result.JpkFile = jpkFile;
                    result.AnalizeType = type;
                    this.session.Save(result);
                }

                transaction.Commit();
            }
        }
    }
}
