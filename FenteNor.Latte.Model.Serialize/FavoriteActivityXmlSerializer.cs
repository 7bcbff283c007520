/*
 * Serializes a favorite activity exactly as ActivityXmlSerializer does, adding one
 * KeyboardShortcut element bound to the shortcut property id.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
   public class FavoriteActivityXmlSerializer : ActivityXmlSerializer
   {
      // Keyboard Shortcut

      static Guid keyboardShortcutPropertyId = new Guid("6FF821D2-C3F8-4CFC-A5B1-B42BC6040AB7");

      public FavoriteActivityXmlSerializer( IModelItemType modelItemType )
         : base( modelItemType )
      {
         this.AddXmlModelPropertySerializer( keyboardShortcutPropertyId, "KeyboardShortcut" );
      }
   }
}
