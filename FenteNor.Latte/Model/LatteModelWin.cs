/*
 * Builds the Windows variant of the Latte model and decides where its files live. Create builds
 * the model as the value of a temporary root property through its serializer and attaches a
 * localization provider. It then calls SetDirectories, Initialize when requested, and Load, and
 * can switch the language from the saved preferences. SetDirectories picks the preferences file
 * from the given path, a per-user registry value or a default under Documents. It then points each
 * folder serializer at a data directory read from the Directories preferences section.
 */
using System;
using System.IO;
using Microsoft.Win32;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;
using FenteNor.Latte.Windows;

namespace FenteNor.Latte.Model
{
  public class LatteModelWin : LatteModel
  {
    /// <summary>
    /// Every instance gets a new Windows PlatformProvider.
    /// </summary>
    protected LatteModelWin(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
      this.PlatformProvider = new PlatformProvider();
    }

    /// <summary>
    /// Derived types pass their own LatteModelType, whose item serializer builds the concrete model
    /// instance.
    /// </summary>
    protected static ILatteModel Create(FileInfo userPreferencesFileInfo, bool initialize,
        ILocalizationProvider localizationProvider, bool autoAdjustLanguage, bool defaultToSameFolder,
        LatteModelType latteModelType)
    {
      // The model is held as the value of a nested root property named "LatteModel", so the
      // property serializer can create and load it.
      IModelPropertyTypeInternal tempModelPropertyType = new ModelItemPropertyType(LatteModelConstants.IdLatteModel,
          DataType.ModelItem, PersistenceMode.Nested, typeof(ModelItemProperty), latteModelType);
      tempModelPropertyType.PropertySerializer = new ModelItemPropertySerializer(tempModelPropertyType, "LatteModel",
          null, latteModelType.ItemSerializer);

      IModelItemPropertyInternal modelItemProperty = new ModelItemProperty(tempModelPropertyType, null, false);
      IModelItemPropertySerializerInternal modelItemPropertySerializer =
        modelItemProperty.PropertyType.PropertySerializer as IModelItemPropertySerializerInternal;

      // Set up a temporary parent fs for the property serializer
      ICafeDirectoryInfo cafeDirectoryInfo = new CafeDirectoryInfo("notused");
      PersistenceObject po = new PersistenceObject { OuterPersistenceObject = cafeDirectoryInfo };
      // Builds the model instance, which is read back below through ValueInternal.
      modelItemPropertySerializer.Create(modelItemProperty, po);

      var latteModel = modelItemProperty.ValueInternal as LatteModelWin;
      // Links the property type back to the model it now holds.
      tempModelPropertyType.Model = latteModel;

      // Both branches assign a provider, so LocalizationProvider is never null after this step.
      if (localizationProvider != null)
      {
        latteModel.LocalizationProvider = localizationProvider;
      }
      else
      {
        latteModel.LocalizationProvider = new DefaultLocalizationProvider();
      }

      // Runs before Initialize and Load: it creates default preferences when initialize is set and
      // assigns the file and folder paths that those serializers carry into the load.
      var userPreferencesFileFullName = latteModel.SetDirectories(userPreferencesFileInfo, initialize,
          defaultToSameFolder);

      // The model's folder is the one holding the chosen preferences file, e.g.
      // C:\Data\TipPreferences.xml gives C:\Data.
      latteModel.FolderFullName = Path.GetDirectoryName(userPreferencesFileFullName);
      if (initialize)
      {
        latteModel.Initialize();
      }

      // Load the model type from *this* preferences location
      modelItemPropertySerializer.Load(modelItemProperty);

      // The saved language overrides the provider's only when the preferences were committed
      // before and hold a non-empty code.
      if (autoAdjustLanguage)
      {
        var preferences = latteModel.UserPreferences as UserPreferences;

        if (!preferences.NeverCommitted)
        {
          string languageCode = preferences.LanguageCode;

          if (!string.IsNullOrEmpty(languageCode))
          {
            latteModel.LocalizationProvider.LanguageCode = languageCode;
          }
        }
      }

      return latteModel;
    }

    protected string DefaultUserDataFolderFullName
    {
      get
      {
        // Personal is the user's Documents folder on Windows.
        var myDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        return Path.Combine(myDocumentsFolder, "FenteNor");
      }
    }

    protected string DefaultUserPreferencesFileFullName
    {
      get
      {
        return Path.Combine(DefaultUserDataFolderFullName, "TipPreferences.xml");
      }
    }

    /// <summary>
    /// Returns null when the key or value is missing or empty. A bare file name with no directory
    /// is placed in the default data folder, so "Prefs.xml" becomes Documents\FenteNor\Prefs.xml.
    /// </summary>
    protected string RegistryUserPreferencesFileFullName
    {
      get
      {
        string registryUserPreferencesFileFullName = null;
        var hkeyCurrentUser = Registry.CurrentUser;
        // Opened read-only under HKEY_CURRENT_USER; if the key is absent this is null and the
        // property returns null.
        var fenteNorRegistryKey = hkeyCurrentUser.OpenSubKey(LatteRegistryConstants.KeyFullNameTipDesk, false);

        if (fenteNorRegistryKey != null)
        {
          string registryUserPreferencesFilePathName = fenteNorRegistryKey.GetValue(LatteRegistryConstants.ValueNamePreferencesFileName, null) as string;

          if (!string.IsNullOrEmpty(registryUserPreferencesFilePathName))
          {
            if (string.IsNullOrEmpty(Path.GetDirectoryName(registryUserPreferencesFilePathName)))
            {
              registryUserPreferencesFileFullName =
                  Path.Combine(DefaultUserDataFolderFullName, registryUserPreferencesFilePathName);
            }
            else
            {
              registryUserPreferencesFileFullName = registryUserPreferencesFilePathName;
            }
          }

          // Only the opened key is closed, since a missing key gives nothing to release.
          fenteNorRegistryKey.Close();
        }

        return registryUserPreferencesFileFullName;
      }
    }

    /// <summary>
    /// Returns the chosen preferences path. Precedence: a given file whose folder exists (the file
    /// itself need not), then a registry path whose file exists, then
    /// Documents\FenteNor\TipPreferences.xml.
    /// </summary>
    protected string SetDirectories(FileInfo userPreferencesFileInfo, bool initialize, bool defaultToSameFolder)
    {
      string userPreferencesFileFullName = null;
      string tipPreferencesPathName = null;

      if (userPreferencesFileInfo != null)
      {
        tipPreferencesPathName = userPreferencesFileInfo.FullName;
      }

      // A null userPreferencesFileInfo leaves the path null; GetDirectoryName(null) is null and
      // Directory.Exists(null) is false, so the registry is tried next.
      if (Directory.Exists(Path.GetDirectoryName(tipPreferencesPathName)))
      {
        userPreferencesFileFullName = tipPreferencesPathName;
      }
      else if (File.Exists(this.RegistryUserPreferencesFileFullName))
      {
        userPreferencesFileFullName = this.RegistryUserPreferencesFileFullName;
      }
      else
      {
        userPreferencesFileFullName = this.DefaultUserPreferencesFileFullName;
      }

      // Points the user-preferences file serializer at the chosen file.
      var modelItemSerializer = this.ItemType.ItemSerializer;
      if (modelItemSerializer != null)
      {
        var filePropertySerializer = modelItemSerializer.GetPropertySerializer(
            LatteModelConstants.IdUserPreferences);
        if (filePropertySerializer != null)
        {
          IFileModelItemSerializerInternal fileItemSerializer = filePropertySerializer.ItemSerializer
              as IFileModelItemSerializerInternal;
          fileItemSerializer.FileFullName = userPreferencesFileFullName;
        }
      }

      string dataDirPathName = DefaultUserDataFolderFullName;

      // With this flag, data folders default to the folder holding the preferences file instead of
      // Documents\FenteNor.
      if (defaultToSameFolder)
      {
        dataDirPathName = Path.GetDirectoryName(userPreferencesFileFullName);
      }

      // Defaults are created only when no preferences exist and initialize is set; all five
      // Directories entries start at the same data folder.
      if (this.UserPreferences == null)
      {
        if (initialize)
        {
          this.UserPreferences = this.CreateUserPreferences(initialize);
          this.UserPreferences.SetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory1, dataDirPathName);
          this.UserPreferences.SetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory2, dataDirPathName);
          this.UserPreferences.SetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory3, dataDirPathName);
          this.UserPreferences.SetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory4, dataDirPathName);
          this.UserPreferences.SetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory5, dataDirPathName);
        }
      }

      string configDataDirectoryName = dataDirPathName;
      string serverDataDirectoryName = dataDirPathName;
      string favDirPathNameDirectoryName = dataDirPathName;

      // Without preferences all three folders stay at dataDirPathName; with preferences, a missing
      // entry falls back to Documents\FenteNor instead, whatever defaultToSameFolder says.
      IUserPreferences userPreferences = this.UserPreferences;

      if (userPreferences != null)
      {
        // Directory2 feeds the config folder, Directory1 the server folder and Directory3 the
        // side-pane folder; Directory4 and Directory5 are not read here.
        configDataDirectoryName = userPreferences.GetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory2,
            DefaultUserDataFolderFullName);
        serverDataDirectoryName = userPreferences.GetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory1,
            DefaultUserDataFolderFullName);
        favDirPathNameDirectoryName = userPreferences.GetStringValue(WellKnownUserPreferencesSectionIds.Directories, WellKnownUserPreferencesEntryIds.Directory3,
            DefaultUserDataFolderFullName);
      }

      // Walks every nested serializer and routes each known property id to its folder; other ids
      // keep whatever folder they had.
      foreach (IModelItemSerializerInternal itemSerializer in this.ItemType.ItemSerializer.EnumerateSerializers(
          EnumerateSerializersMode.Comprehensive))
      {
        switch (itemSerializer.ParentPropertySerializer.PropertyType.Id)
        {
          case LatteModelConstants.IdCategoryDictionary:
          case LatteModelConstants.IdDraftItemRepository:
            (itemSerializer as IFolderModelItemSerializerInternal).FolderFullName = configDataDirectoryName;
            break;

          case LatteModelConstants.IdUserCategoryDictionary:
            // The user dictionary gets its own folder only when the two differ: Directory1 =
            // S:\Shared, Directory2 = C:\Data sends it to S:\Shared and marks the dictionary
            // shared; equal folders disable its serializer instead.
            if (configDataDirectoryName != serverDataDirectoryName)
            {
              (itemSerializer as IFolderModelItemSerializerInternal).FolderFullName = serverDataDirectoryName;

              this.IsSharedCategoryDictionary = true;
            }
            else
            {
              itemSerializer.Enabled = false;
            }

            break;

          case LatteModelConstants.IdActivityDays:
            (itemSerializer as IFolderModelItemSerializerInternal).FolderFullName = serverDataDirectoryName;

            break;

          case LatteModelConstants.IdCalendarDays:
            (itemSerializer as IFolderModelItemSerializerInternal).FolderFullName = serverDataDirectoryName;

            break;

          case LatteModelConstants.IdDayViewSidePaneDescriptor:
            (itemSerializer as IFolderModelItemSerializerInternal).FolderFullName = favDirPathNameDirectoryName;

            break;

          default:
            break;
        }
      }

      // Create derives the model's folder from this path.
      return userPreferencesFileFullName;
    }
  }
}
