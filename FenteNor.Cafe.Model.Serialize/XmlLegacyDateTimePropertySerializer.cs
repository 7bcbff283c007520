/*
 * A date and time stored as a child element like the other simple values; the value keeps the
 * kind it was written with, so that older files with local times read back unchanged.
 */
namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlLegacyDateTimePropertySerializer : XmlSimpleElementValuePropertySerializer
    {
        public XmlLegacyDateTimePropertySerializer(IModelPropertyType propertyType, string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer) :
            base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }
    }
}
