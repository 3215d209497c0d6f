/*
 * Reads one Konfiguracja value by the enum member's name. When no row matches, the caller's
 * default is returned.
 */
using Common.Enums;
using Meltalix.DB.Model;
using NHibernate;
using System;
using System.Globalization;
using System.Linq;

namespace Meltalix.DB
{
    public static class ConfiguractionWrapper
    {
        public static T GetConfigValue<T>(KonfiguracjaField field, ISession session, T defaultValue)
        {
            var name = field.ToString();
            var value = session.Query<Konfiguracja>().Where(k => k.Nazwa == name).Select(k => k.Wartosc).FirstOrDefault();
            // The text is converted with the invariant culture. A value that cannot be converted
            // to T throws. When several rows share a name, the one FirstOrDefault returns is used.
            return value == null ? defaultValue : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
