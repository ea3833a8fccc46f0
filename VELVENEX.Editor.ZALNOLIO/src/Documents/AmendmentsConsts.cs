/*
 * Fixed Polish text fragments for amendment documents: the opening and closing phrases of a legal
 * basis clause, bracketed markers, and labels for added, repealed or reworded content.
 */
namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    public abstract class AmendmentsConsts
    {
        public const string LEGAL_BASIS = "Na podstawie";
        public const string END_LEGAL_BASIS = " się, co następuje:";
        public const string END_LEGAL_BASIS2 = " , co następuje:";
        public const string SIGNATURE = "Signature";
        public const string UNIFIED_LABEL = "(tekst ujednolicony)";
        public const string END_OF_AMENDMENTS = "[Zakończenie nowelizacji aktu]";
        public const string AMENDMENT_TAG = "[Znacznik nowelizacyjny]";
        /// <summary>
        /// These attribution prefixes end in a space, so a following name can be appended directly
        /// without adding a separator.
        /// </summary>
        public const string ADDED_BY = "Dodany przez ";
        public const string REPEAL_BY = "Uchylony przez ";
        public const string BY = "Przez ";
        public const string AS_WORDED_BY = "W brzmieniu ustalonym przez ";
        public const string REPEALED = "(uchylone)";
        public const string INTRODUCTION_TO_CHANGE = "wprowadza się następujące zmiany:";
    }
}
