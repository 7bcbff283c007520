/*
 * Keys the common properties of a category item: names, comment, visibility, parent category, use
 * count, creation date and modification date. It also holds two validation message keys. Each Id
 * has a Name partner whose value equals the member suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class CategoryConstants
    {
        public const string IdNames = "BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E";
        public const string IdName = "A65B35C7-8196-4925-A912-DA7375BC4439";
        public const string IdComment = "727DAE72-7376-4F28-B248-58B88AA76F4B";
        public const string IdIsVisible = "D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10";
        public const string IdParentCategoryId = "7F68BB57-C0EC-4F5B-B5E3-F7D37E165295";
        public const string IdUseCount = "F1ACC43E-121D-4C19-8880-78738ACD4667";
        /// <summary>
        /// CreationDate and ModificationDateUtc are separate keys here, and only the second name
        /// carries a Utc suffix.
        /// </summary>
        public const string IdCreationDate = "9557F463-DA4E-4F0D-A500-B2C8BAE7F198";
        public const string IdModificationDateUtc = "2458F5A4-74CA-4767-A97B-001E8188AC37";

        public const string NameNames = "Names";
        public const string NameName = "Name";
        public const string NameComment = "Comment";
        public const string NameIsVisible = "IsVisible";
        public const string NameParentCategoryId = "ParentCategoryId";
        public const string NameUseCount = "UseCount";
        public const string NameCreationDate = "CreationDate";
        public const string NameModificationDateUtc = "ModificationDateUtc";

        /// <summary>
        /// Both error keys equal their member names, like the error keys in the other classes.
        /// </summary>
        public const string ErrorNameEmpty = "ErrorNameEmpty";
        public const string ErrorNameAlreadyInUse = "ErrorNameAlreadyInUse";
    }
}
