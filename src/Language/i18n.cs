/*
 * Translates fixed English UI words, and Format and Maintenance enum values, into French when the
 * current culture is exactly fr-FR, and otherwise returns English text. The two-argument string
 * Word runs the one-argument string lookup and then shortens its result according to LanguageType.
 * Lookups are exact, case-sensitive comparisons, so unknown words, other cultures such as fr-CA,
 * and any casing variant come back unchanged.
 */
using System.Globalization;
using TorraLia.Display.Dto;

namespace TorraLia.Display.Language
{
    /// <summary>
    /// Internationalisation class
    /// </summary>
    public static class i18n
    {
        /// <summary>
        /// Translate all into the given value
        /// </summary>
        /// <param name="value">Value to translate</param>
        /// <param name="Type">Type of translation</param>
        /// <returns></returns>
        public static string Word(string value, LanguageType Type = LanguageType.Complete)
        {
            // This call resolves to the one-argument string overload, because C# prefers the
            // candidate that needs no default argument, so there is no recursion. For the same
            // reason, a call to Word with one string argument never reaches this method, and Type
            // matters only when passed explicitly.
            string textComplete = Word(value);

            // Short keeps at most three characters and always adds a dot. Under fr-FR, "Average
            // consumption" becomes "Consommation moyenne" and then "Con.", while "Pitch" becomes
            // "Pit.". First returns only the first character, for example "C".
            if (Type == LanguageType.Complete)
                return textComplete;
            else if (Type == LanguageType.Short)
                return $"{(textComplete.Length > 3 ? textComplete.Substring(0, 3) : textComplete)}.";
            else if (Type == LanguageType.First)
                if (textComplete.Length > 0)
                    return textComplete[0].ToString();

            // Reached by First on an empty text, and by any LanguageType value other than the
            // three handled, both returning the full text.
            return textComplete;
        }

        /// <summary>
        /// Translate only enumeration
        /// </summary>
        /// <param name="value">Value to translate</param>
        /// <returns></returns>
        public static string Word(System.Enum value)
        {
            // Only the exact name "fr-FR" selects French. Any other culture, including other
            // French ones, falls to the English lists.
            var culture = CultureInfo.CurrentCulture;

            // french
            if ("fr-FR" == culture.Name)
            {
                // A Format value with no French entry does not return here; it continues into the
                // English lists below.
                if (value is Format)
                {
                    if ((Format)value == Format.Unknown) return "Inconnu";
                    if ((Format)value == Format.Indoor) return "Intérieur";
                    if ((Format)value == Format.Outdoor) return "Extérieur";
                    if ((Format)value == Format.Indoor_Outdoor) return "Intérieur/Extérieur";
                    // Indoor_Transparent gives "Transparent" in both languages.
                    if ((Format)value == Format.Indoor_Transparent) return "Transparent";
                    if ((Format)value == Format.Rental_Indoor) return "Location Intérieur";
                    if ((Format)value == Format.Rental_Outdoor) return "Location Extérieur";
                    if ((Format)value == Format.Rental_Indoor_Outdoor) return "Location Intérieur/Extérieur";
                }

                // Maintenance translations follow the same pattern. Values with no French entry
                // fall through to English.
                if (value is Maintenance)
                {
                    if ((Maintenance)value == Maintenance.Unknown) return "Inconnu";
                    if ((Maintenance)value == Maintenance.Front) return "Par l'avant";
                    if ((Maintenance)value == Maintenance.Rear) return "Par l'arrière";
                    if ((Maintenance)value == Maintenance.FrontAndRear) return "Avant et arrière";
                }
            }

            // english
            if (value is Format)
            {
                // English labels are produced for every culture, including fr-FR when the value
                // had no French entry.
                if ((Format)value == Format.Unknown) return "Unknown";
                if ((Format)value == Format.Indoor) return "Indoor";
                if ((Format)value == Format.Outdoor) return "Outdoor";
                if ((Format)value == Format.Indoor_Outdoor) return "Indoor/Outdoor";
                if ((Format)value == Format.Indoor_Transparent) return "Transparent";
                if ((Format)value == Format.Rental_Indoor) return "Rental Indoor";
                if ((Format)value == Format.Rental_Outdoor) return "Rental Outdoor";
                if ((Format)value == Format.Rental_Indoor_Outdoor) return "Rental Indoor/Outdoor";
            }

            // Enum types other than Format and Maintenance, and values outside the listed members,
            // reach the final return and give the enum's own name or number.
            if (value is Maintenance)
            {
                if ((Maintenance)value == Maintenance.Unknown) return "Unknown";
                if ((Maintenance)value == Maintenance.Front) return "From front";
                if ((Maintenance)value == Maintenance.Rear) return "From rear";
                if ((Maintenance)value == Maintenance.FrontAndRear) return "Front and rear";
            }

            // others
            return value.ToString();
        }

        /// <summary>
        /// Translate only word
        /// </summary>
        /// <param name="value">Value to translate</param>
        /// <returns></returns>
        public static string Word(string value)
        {
            // Same culture rule as the enum overload: French only for an exact fr-FR name.
            var culture = CultureInfo.CurrentCulture;

            // french
            if ("fr-FR" == culture.Name)
            {
                // Each check compares the whole string with ordinal case sensitivity, so "area" or
                // "Area " stay untranslated.
                if (value == "Area")
                    return "Aire";

                if (value == "Auto building")
                    return "Génération automatique";

                if (value == "average")
                    return "moyen";

                if (value == "Average consumption")
                    return "Consommation moyenne";

                if (value == "Brand")
                    return "Fabricant";

                if (value == "Brightness")
                    return "Luminosité";

                if (value == "Build screen")
                    return "Créer le rendu";

                // "Cabinets" and "cabinets" are separate entries because matching is
                // case-sensitive.
                if (value == "Cabinets")
                    return "Cabinets";

                if (value == "cabinets")
                    return "cabinets";

                if (value == "Cabinet height")
                    return "Hauteur du cabinet";

                if (value == "Cabinet name")
                    return "Nom du cabinet";

                if (value == "Cabinet pitch")
                    return "Pitch du cabinet";

                if (value == "Cabinet resolution")
                    return "Résolution du cabinet";

                if (value == "Cabinet width")
                    return "Largeur du cabinet";

                // The French entry is already abbreviated, so Short turns it into "Cab." and
                // Complete returns "Cabinet personn.".
                if (value == "Custom cabinet")
                    return "Cabinet personn.";

                if (value == "Clear image")
                    return "Effacer l'image";

                if (value == "Consumption")
                    return "Consommation";

                if (value == "Diagonal")
                    return "Diagonale";

                if (value == "Dimensions")
                    return "Dimensions";

                if (value == "Error")
                    return "Erreur";

                if (value == "Export screen")
                    return "Enregistrer le rendu";

                if (value == "Find the size")
                    return "Trouver la taille";

                if (value == "Format")
                    return "Format";

                // Lower-case keys such as "from", "hours" and "month" are matched only in that
                // casing.
                if (value == "from")
                    return "à partir";

                if (value == "Height")
                    return "Hauteur";

                if (value == "Horizontal quantity")
                    return "Quantité horizontal";

                if (value == "hours")
                    return "heures";

                if (value == "Import an image")
                    return "Importer une image";

                if (value == "JPEG File")
                    return "Fichier JPEG";

                if (value == "Maintenance price")
                    return "Prix de la maintenance";

                if (value == "maximum")
                    return "maximum";

                if (value == "Max consumption")
                    return "Consommation maximale";

                if (value == "month")
                    return "mois";

                if (value == "No format")
                    return "Aucun format";

                if (value == "Pitch")
                    return "Pitch";

                if (value == "PNG File")
                    return "Fichier PNG";

                if (value == "Quantity")
                    return "Quantité";

                if (value == "Ratio")
                    return "Ratio";

                if (value == "Request")
                    return "Demande";

                if (value == "Refresh rate")
                    return "Taux de rafraichissement";

                if (value == "Screen price")
                    return "Prix de l'écran";

                if (value == "Serie")
                    return "Série";

                if (value == "Size is too large")
                    return "Taille d'écran trop grande";

                if (value == "Size for this format")
                    return "Taille pour ce format";

                if (value == "Submit")
                    return "Valider";

                if (value == "Resolution")
                    return "Résolution";

                if (value == "Resolution grid")
                    return "Grille de résolution";

                if (value == "Total price")
                    return "Prix de l'installation";

                if (value == "The screen will have to measure")
                    return "L'écran devra mesurer";

                if (value == "Type")
                    return "Type";

                if (value == "Vertical quantity")
                    return "Quantité vertical";

                if (value == "Weight")
                    return "Poids";

                if (value == "Width")
                    return "Largeur";

                if (value == "Work first date")
                    return "Début des travaux";

                if (value == "Workforce price")
                    return "Prix main d'œuvre";

                // Words not listed in the French block fall through to the final return, which
                // gives back the English input itself.
                if (value == "Workforce time")
                    return "Temps main d'œuvre";
            }

            // english
            return value;
        }
    }
}
