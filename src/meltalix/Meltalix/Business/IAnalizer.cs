/*
 * Defines the contract for an analysis. Init hands over the session and the client. DoAnalize then
 * checks one JPK file and adds findings to ResultsItems. BaseAnalizer supplies the display name
 * and AddResult. MainAnalizer creates an analyzer of any type with a parameterless constructor.
 */
using Common.Enums;
using Common.Functions;
using Meltalix.Data.Items;
using Meltalix.DB.Model;
using NHibernate;
using System.Collections.Generic;

namespace Meltalix.Business
{
    public interface IAnalizer
    {
        AnalizeType AnalizeType { get; }
        string AnalizerName { get; }
        List<JpkAnalizeResult> ResultsItems { get; }
        void Init(ISession session, Kontrahenci client);
        void DoAnalize(AnalizParams analizParams, JpkItem jpkItem);
    }

    public abstract class BaseAnalizer : IAnalizer
    {
        public abstract AnalizeType AnalizeType { get; }
        /// <summary>
        /// Read from the Description attribute of AnalizeType, for example "Analiza TP" for TP.
        /// </summary>
        public string AnalizerName => Tools.DescriptionAttr(this.AnalizeType);
        /// <summary>
        /// Findings from repeated DoAnalize calls on the same instance pile up here, since nothing
        /// here clears the list.
        /// </summary>
        public List<JpkAnalizeResult> ResultsItems { get; } = new List<JpkAnalizeResult>();
        protected ISession Session { get; private set; }
        protected Kontrahenci Client { get; private set; }

        /// <summary>
        /// Must run before DoAnalize, because Session and Client stay null until then. Overrides
        /// call the base first.
        /// </summary>
        public virtual void Init(ISession session, Kontrahenci client)
        {
            this.Session = session;
            this.Client = client;
        }

        public abstract void DoAnalize(AnalizParams analizParams, JpkItem jpkItem);

        protected void AddResult(JpkRowItem row, string opis)
        {
            // Copies the row's identifying fields. JpkFile and AnalizeType stay unset until
            // SaveAnalizeResults fills them.
            this.ResultsItems.Add(new JpkAnalizeResult { TypRejestru = row.TypRejestru, NumerDokumentu = row.NumerDokumentu, NazwaKontrahenta = row.NazwaKontahenta, NipKontrahenta = row.NipKontrahenta, Opis = opis });
        }
    }

    public class MainAnalizer<T> where T : IAnalizer, new()
    {
        public T GetInstance()
        {
            return new T();
        }
    }
}
