/*
 * Gives the Id and Name keys for the properties of one activity day: its date, activities,
 * chargeable duration, modification time and version number. Every Id has a Name partner with the
 * same suffix, and each Name value equals that suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class ActivityDayConstants
    {
        public const string IdDate = "9AE6D729-42B6-4780-BAA8-F6DCAC67B4BF";
        public const string IdActivities = "DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB";
        public const string IdChargeableDuration = "C23ED6F8-07DB-431F-ACF5-1CE6DEF1BCD2";
        public const string IdModificationDateUtc = "7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474";
        public const string IdVersionNumber = "FBE56BBC-ABD5-4F30-8074-44E1996B42B3";

        public const string NameDate = "Date";
        public const string NameActivities = "Activities";
        public const string NameChargeableDuration = "ChargeableDuration";
        public const string NameModificationDateUtc = "ModificationDateUtc";
        public const string NameVersionNumber = "VersionNumber";
    }
}
