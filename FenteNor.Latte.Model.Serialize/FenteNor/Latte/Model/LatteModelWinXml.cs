/*
 * Provides factory methods that build a LatteModelWin backed by the XML model type. All three
 * Create overloads lead into the FileInfo overload, which creates a LatteModelWinXmlType with the
 * shared flag and hands it to LatteModelWin.Create. The new modifier makes these hide the base
 * class's static Create methods.
 */
using System.IO;
namespace FenteNor.Latte.Model
{
   public class LatteModelWinXml : LatteModelWin
   {
      #region Constructors

      public LatteModelWinXml(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType)
         : base(parentProperty, itemType)
      {
      }


      /// <summary>
      /// No preferences file is given, and initialize and autoAdjustLanguage are both true, unlike
      /// the defaults of the other overloads.
      /// </summary>
      public static new ILatteModel Create(ILocalizationProvider localizationProvider = null)
      {
         return Create(userPreferencesFileInfo: null, initialize: true, localizationProvider: localizationProvider,
            autoAdjustLanguage: true, defaultToSameFolder: true, shared: true);
      }

      public static new ILatteModel Create(string folderFullName, bool initialize, ILocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false)
      {
         // The preferences file is TipPreferences.xml inside folderFullName. FileInfo only wraps
         // the path, so the file does not have to exist yet.
         string userPreferencesFileName = Path.Combine(folderFullName, "TipPreferences.xml");
         FileInfo userPreferencesFileInfo = new FileInfo(userPreferencesFileName);

         return Create(userPreferencesFileInfo, initialize, localizationProvider, autoAdjustLanguage, defaultToSameFolder: true, shared: true);
      }

      /// <summary>
      /// If used for single-user model, ActivityDays are stored in Local folder - should be used in mobile
      /// If used for shared model, ActivityDays are stored in Shared folder - used in desktop mode.
      /// </summary>
      public static new ILatteModel Create(FileInfo userPreferencesFileInfo, bool initialize, ILocalizationProvider localizationProvider = null, bool autoAdjustLanguage = false, bool defaultToSameFolder = true, bool shared = true)
      {
         // The model type is built with a null parent and the shared flag before the shared base
         // factory receives it.
         LatteModelType latteModelType = new LatteModelWinXmlType(null, FenteNor.Cafe.Model.ModelItemType.GetModelItemType(), shared);

         return LatteModelWin.Create(userPreferencesFileInfo, initialize, localizationProvider, autoAdjustLanguage, defaultToSameFolder, latteModelType);
      }

      #endregion
   }
}
