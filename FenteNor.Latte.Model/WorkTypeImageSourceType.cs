/*
 * Names where a work type image comes from; because Resource is 0, a default or uninitialised
 * value is Resource, not Unspecified.
 */
namespace FenteNor.Latte.Model
{
    public enum WorkTypeImageSourceType
    {
        Unspecified = -1,
        Resource = 0,
        File = 1
    }
}
