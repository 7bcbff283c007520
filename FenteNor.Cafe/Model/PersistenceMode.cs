/*
 * Storage kind for a property type's value; Unspecified is 0, the value of an uninitialized field.
 */
namespace FenteNor.Cafe.Model
{
  public enum PersistenceMode
  {
    Unspecified = 0,

    Transient,              // transient textual representation of model object

    Persistent,             // persistent textual representation of model object

    Reference,              // persistent textual representation of model reference

    Derived,

    // Names that the item types use
    Persisted = Persistent,
    NonPersisted = Transient,
    Attribute,
    Nested,
    File,
    OuterOnlyPersistenceObject
  }
}
