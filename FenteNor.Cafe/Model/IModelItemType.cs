/*
 * Type description for model items: property types keyed by string, the serializer and validator
 * for its items, the CLR types behind it, and a factory for instances. It is itself an IModelItem.
 */
using System;
using System.Collections.Generic;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  public interface IModelItemType : IModelItem
  {
    #region Methods

    IModelPropertyType GetPropertyType( string id );

    IModelItem CreateInstance( bool neverCommitted );

    #endregion Methods

    #region Properties

    IDictionary<string, IModelPropertyType> PropertyTypes { get; }

    // serialization
    IModelItemSerializer ItemSerializer { get; set; }

    // validation
    IModelItemValidator Validator { get; set; }

    Type NativeType { get; }
    Type NativeTypeInListMapModelItem { get; }

    #endregion Properties
  }
}
