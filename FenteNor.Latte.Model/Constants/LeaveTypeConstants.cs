/*
 * Keys the IsPaid property of a leave type with one Id and one Name.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class LeaveTypeConstants
    {
        public const string IdIsPaid = "FB8D4E02-5A86-47C8-9CBA-7AF0A2A4FD53";
        public const string NameIsPaid = "IsPaid";
    }
}
