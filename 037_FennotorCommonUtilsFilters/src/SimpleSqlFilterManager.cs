using System;
using System.Data.SqlClient;
using System.Linq;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Filters
{
    /// <summary>
    /// Thin facade over a SqlFilterManager; it builds the typed filters from plain arguments and
    /// regenerates all filters on every string request.
    /// </summary>
    public class SimpleSqlFilterManager : IDisposable
    {
        // ### PROPERTIES ########################################################################
        protected ISqlFilterManager Manager;

        // ### CONSTRUCTORS ####################################################################
        /// <summary>
        /// Konstruktør.
        /// </summary>
        public SimpleSqlFilterManager()
        {
            // Each facade owns its own manager, so filters added here are never shared with
            // another instance.
            Manager = new SqlFilterManager();
        }

        // ### METHODS #########################################################################
        /// <summary>
        /// Tilføj et SqlFilter (filtreringsobjekt)
        /// </summary>
        /// <param name="filter">Filteret som skal tilføjes</param>
        public void Add(ISqlFilter filter)
        {
            // The manager keeps a filter only if its Manager property is still null, so a filter
            // already held by another manager is dropped without an error.
            Manager.Add(filter);
        }

        /// <summary>
        /// Tilføj et filter som BETWEEN fra->til. Hvis begge er null medtages filteret ikke.
        /// </summary>
        /// <param name="name">Filterets navn</param>
        /// <param name="description">Filterets beskrivelse</param>
        /// <param name="field">Feltet der skal filtreres på</param>
        /// <param name="from">Nedre grænse</param>
        /// <param name="to">Øvre grænse</param>
        /// <param name="negate">Om der skal lægges NOT + ( ... ) omkring. Default er false.</param>
        /// <param name="format">Formatstrengen der skal lægges omkring filteret. Hvis filteret for eksempel er "Query = @Value", og formatstrengen er "MIN ({?})", vil resultatet være "MIN (Query=@Value)". Sæt i formatstrengen {?} som det sted i strengen filteret skal sættes ind. Default er "".</param>
        /// <param name="descriptionFormat">Hvis angivet vil beskrivelsen i from og to blive formatteret iht formatteringsstrengen angivet i denne parameter. Default er "".</param>
        public void AddBetween(string name, string description, string field, object from, object to, bool negate = false, string format = "", string descriptionFormat = "")
        {
            // The filter name is the key in the manager, so adding a second filter with the same
            // name throws from the keyed collection.
            Manager.Add(new SqlFilterRange(name, description, field, from, to, negate, format, descriptionFormat));
        }

        /// <summary>
        /// Tilføj et filter som EQUALS (matcher filtrering med =). Hvis værdien er null eller ''/værdien indeholder kun mellemrum medtages filteret ikke.
        /// </summary>
        /// <param name="name">Filterets navn</param>
        /// <param name="description">Filterets beskrivelse</param>
        /// <param name="field">Feltet der skal filtreres på</param>
        /// <param name="value">Værdi der skal filtreres med.</param>
        /// <param name="negate">Om der skal lægges NOT + ( ... ) omkring. Default er false.</param>
        /// <param name="format">Formatstrengen der skal lægges omkring filteret. Hvis filteret for eksempel er "Query = @Value", og formatstrengen er "MIN ({?})", vil resultatet være "MIN (Query=@Value)". Sæt i formatstrengen {?} som det sted i strengen filteret skal sættes ind. Default er "".</param>
        /// <param name="descriptionFormat">Hvis angivet vil beskrivelsen i from og to blive formatteret iht formatteringsstrengen angivet i denne parameter. Default er "".</param>
        public void AddEquals(string name, string description, string field, object value, bool negate = false, string format = "", string descriptionFormat = "")
        {
            // Passing the same value as both bounds makes the range filter emit "Field =
            // @Name_From" instead of a BETWEEN, because it sees From equal to To.
            AddBetween(name, description, field, value, value, negate, format, descriptionFormat);
        }

        /// <summary>
        /// Tilføj et filter med IN. Hvis value ikke er angivet medtages filteret ikke.
        /// </summary>
        /// <param name="name">Filterets navn</param>
        /// <param name="description">Filterets beskrivelse</param>
        /// <param name="field">Feltet der skal filtreres på</param>
        /// <param name="values">Værdierne der skal matches med.</param>
        /// <param name="negate">Om der skal lægges NOT + ( ... ) omkring. Default er false.</param>
        /// <param name="format">Formatstrengen der skal lægges omkring filteret. Hvis filteret for eksempel er "Query = @Value", og formatstrengen er "MIN ({?})", vil resultatet være "MIN (Query=@Value)". Sæt i formatstrengen {?} som det sted i strengen filteret skal sættes ind. Default er "".</param>
        public void AddIn(string name, string description, string field, string values, bool negate = false,
                          string format = "")
        {
            // The values are kept as one raw string and only parsed when Generate runs, so a
            // malformed list shows up at generation time rather than here.
            Manager.Add(new SqlFilterIn(name, description, field, values, negate, format));
        }

        /// <summary>
        /// Tilføj et filter med LIKE. Hvis value ikke er angivet medtages filteret ikke. Brug % som wildcard.
        /// </summary>
        /// <param name="name">Filterets navn</param>
        /// <param name="description">Filterets beskrivelse</param>
        /// <param name="field">Feltet der skal filtreres på</param>
        /// <param name="value">Værdien der skal matches med.</param>
        /// <param name="negate">Om der skal lægges NOT + ( ... ) omkring. Default er false.</param>
        /// <param name="format">Formatstrengen der skal lægges omkring filteret. Hvis filteret for eksempel er "Query = @Value", og formatstrengen er "MIN ({?})", vil resultatet være "MIN (Query=@Value)". Sæt i formatstrengen {?} som det sted i strengen filteret skal sættes ind. Default er "".</param>
        public void AddLike(string name, string description, string field, string value, bool negate = false,
                            string format = "")
        {
            // The value goes in as a parameter as given; the caller adds any % wildcards.
            Manager.Add(new SqlFilterLike(name, description, field, value, negate, format));
        }

        /// <summary>
        /// Kompilér/generer alle filtrene til et SqlGeneratedFilterCollection. Genererer hvert filter og returnerer en liste af resultaterne.
        /// </summary>
        /// <returns>Den genererede liste</returns>
        public SqlGeneratedFilterCollection Generate()
        {
            // Filters that produce nothing (for example a range with both bounds empty) are left
            // out of the returned collection.
            return Manager.Generate();
        }

        /// <summary>
        /// Lav filterstring. Genererer den genererede filterstreng med det filtre som navn er angivet i filterListen. Hvis navnet er angivet medtages filteret, ellers ikke.
        /// </summary>
        /// <param name="filterList">Liste med navne på de filtre der skal medtages adskilt med |</param>
        /// <param name="replaceParameters">Om der i filterstrengen skal medtages værdier eller parameternavne. Default er false</param>
        /// <returns>Den genererede filterstreng med det filtre som navn er angivet i filterListen</returns>
        public string GetFilterString(string filterList = "", bool replaceParameters = false)
        {
            // Generation runs on every call, so changes made to filters since the last call are
            // always picked up.
            SqlGeneratedFilterCollection generatedFilters = Manager.Generate();
            // An empty list means every generated filter is used; a null list would throw here,
            // because Length is read before any check.
            if (filterList.Length > 0)
            {
                // Names are matched exactly as split, so "A| B" looks for a filter named " B" with
                // the leading space.
                string[] filternames = filterList.Split('|');
                return generatedFilters
                    .GetFilterString(x => x.Source.Name.In(filternames), replaceParameters);
            }
            // A null matcher makes the collection join every filter with AND.
            return generatedFilters
                .GetFilterString(null, replaceParameters);
        }

        /// <summary>
        /// Lav beskrivelsesstren. Genererer den genererede beskrivelsesstreng med det filtre som navn er angivet i filterListen. Hvis navnet er angivet medtages filteret, ellers ikke.
        /// </summary>
        /// <param name="filterList">Liste med navne på de filtre der skal medtages adskilt med |</param>
        /// <returns>Den genererede beskrivelsesstreng med det filtre som navn er angivet i filterListen</returns>
        public string GetDescriptionString(string filterList = "")
        {
            // Generated again on every call, the same way as GetFilterString.
            SqlGeneratedFilterCollection generatedFilters = Manager.Generate();
            if (filterList.Length > 0)
            {
                // Same "|"-separated name matching as GetFilterString, so a description and its
                // filter string can be asked for with the same list.
                string[] filternames = filterList.Split('|');
                return generatedFilters
                    .GetDescriptionString(x => x.Source.Name.In(filternames));
            }
            return generatedFilters
                .GetDescriptionString(null);
        }

        /// <summary>
        /// Ryd op efter brug (fjerner managerreferencen fra de objekter der er i listen)
        /// </summary>
        public void Dispose()
        {
            // Only clears the Manager back-reference on each filter, so they can be added to
            // another manager; the list itself is kept.
            Manager.Dispose();
        }
    }
}
