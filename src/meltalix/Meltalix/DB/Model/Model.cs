/*
 * Entities mapped by convention in Database. Members are virtual so NHibernate can create proxies.
 */
using Common.Enums;
using System;

namespace Meltalix.DB.Model
{
    public class Kontrahenci
    {
        public virtual int ID { get; set; }
        public virtual string Nazwa { get; set; }
        public virtual string OptimaLogin { get; set; }
    }

    public class PodmiotyPowiazane
    {
        public virtual int ID { get; set; }
        /// <summary>
        /// The client these related entities belong to. TPAnalizer filters on it.
        /// </summary>
        public virtual Kontrahenci Kontrahent { get; set; }
        public virtual string Nip { get; set; }
        public virtual string Nazwa { get; set; }
    }

    public class Konfiguracja
    {
        public virtual int ID { get; set; }
        /// <summary>
        /// Holds a KonfiguracjaField member name, as looked up by ConfiguractionWrapper.
        /// </summary>
        public virtual string Nazwa { get; set; }
        public virtual string Wartosc { get; set; }
    }

    public class JpkFile
    {
        public virtual int ID { get; set; }
        /// <summary>
        /// Together with NazwaPliku, this identifies a file in JpkLoader.GetJpkFile.
        /// </summary>
        public virtual string OptimaLogin { get; set; }
        public virtual string NazwaPliku { get; set; }
        /// <summary>
        /// The first day of the file's month, set only when the record is created.
        /// </summary>
        public virtual DateTime Okres { get; set; }
    }

    public class JpkAnalizeResult
    {
        public virtual int ID { get; set; }
        public virtual JpkFile JpkFile { get; set; }
        /// <summary>
        /// Says which analysis produced the row. SaveAnalizeResults replaces rows per value of
        /// this.
        /// </summary>
        public virtual AnalizeType AnalizeType { get; set; }
        public virtual TypRejestru TypRejestru { get; set; }
        public virtual string NumerDokumentu { get; set; }
        public virtual string NazwaKontrahenta { get; set; }
        public virtual string NipKontrahenta { get; set; }
        public virtual string Opis { get; set; }
    }
}
