/*
 * Keys the two switch properties of a collaboration type, IsSoloEffort and IsInterrupting, each
 * with an Id and a Name equal to its suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class CollaborationTypeConstants
    {
        public const string IdIsSoloEffort = "8E28E77D-5794-4661-876B-F19F1F9E3F4F";
        public const string IdIsInterrupting = "D1C4DA4C-4730-4796-BDE7-5E60BA445802";

        public const string NameIsSoloEffort = "IsSoloEffort";
        public const string NameIsInterrupting = "IsInterrupting";
    }
}
