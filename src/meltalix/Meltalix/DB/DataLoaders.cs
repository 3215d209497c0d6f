/*
 * Loads clients sorted by name, optionally only those that have an Optima login.
 */
using Meltalix.DB.Model;
using NHibernate;
using System.Collections.Generic;
using System.Linq;

namespace Meltalix.DB
{
    public static class DataLoaders
    {
        public static List<Kontrahenci> LoadKontrahenci(ISession session, bool onlyWithOptimaLogin)
        {
            var query = session.Query<Kontrahenci>();
            if (onlyWithOptimaLogin)
            {
                // Both null and empty logins are excluded.
                query = query.Where(k => k.OptimaLogin != null && k.OptimaLogin != "");
            }

            return query.OrderBy(k => k.Nazwa).ToList();
        }
    }
}
