/*
 * Stores the current user's id, login and encrypted password as string values under a per-user
 * registry key, and maps the id to a gallery User entity. One shared instance is built on first
 * access and opens the key once; each property then reads or writes the key directly. Passwords
 * pass through EncryptionUtil with a key taken from the resource strings, so only the encrypted
 * text is stored. UserObject looks up the stored id in the gallery model and adds a User when none
 * matches.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using GalleryCache;
using Resources;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Util;

namespace dorbevo.TemplateGallery.Client;

public class UserInformation
{
    /// <summary>
    /// Opens the settings key for writing, because the setters write to it. If the key is absent it
    /// is created, which also gives a writable key.
    /// </summary>
    protected UserInformation()
    {
        _registryKey = Registry.CurrentUser.OpenSubKey(StringResources.SettingsKeyPath, true);

        if (_registryKey == null)
        {
            _registryKey = Registry.CurrentUser.CreateSubKey(StringResources.SettingsKeyPath);
        }
    }

    private RegistryKey _registryKey;

    private static UserInformation _instance;
    public static UserInformation Instance => _instance ?? (_instance = new UserInformation());

    internal string UserId
    {
        // A missing value returns the resource-string default. A stored value that is not a string
        // returns null through the as cast.
        get => _registryKey.GetValue(StringResources.UserIdValueName, ResourceStrings.GetString(531))
            as string;
        set
        {
            // A blank value removes the entry. Passing false means no error is raised if the entry
            // is already absent.
            if (string.IsNullOrWhiteSpace(value)) _registryKey.DeleteValue(StringResources.UserIdValueName, false);
            else _registryKey.SetValue(StringResources.UserIdValueName, value, RegistryValueKind.String);
        }
    }

    internal string Login
    {
        get => _registryKey.GetValue(StringResources.LoginValueName, ResourceStrings.GetString(531))
            as string;
        set
        {
            if (string.IsNullOrWhiteSpace(value)) _registryKey.DeleteValue(StringResources.LoginValueName, false);
            else _registryKey.SetValue(StringResources.LoginValueName, value, RegistryValueKind.String);
        }
    }

    internal string PasswordEncrypted
    {
        get => _registryKey.GetValue(StringResources.PasswordEncryptedValueName,
            ResourceStrings.GetString(531)) as string;
        set
        {
            if (string.IsNullOrWhiteSpace(value)) _registryKey.DeleteValue(StringResources.PasswordEncryptedValueName, false);
            else _registryKey.SetValue(StringResources.PasswordEncryptedValueName, value, RegistryValueKind.String);
        }
    }

    internal string PasswordPlain
    {
        get
        {
            string pwdEncr = PasswordEncrypted;
            string key = ResourceStrings.GetString(532);

            return EncryptionUtil.Decrypt(pwdEncr, key);
        }
        set
        {
            PasswordEncrypted = EncryptPassword(value);
        }
    }

    internal string LoggedInMessage => throw new NotSupportedException("The string table is not part of the project.");

    internal string EncryptPassword(string pwdPlain)
    {
        string key = ResourceStrings.GetString(532);

        return EncryptionUtil.Encrypt(pwdPlain, key);
    }


    public User UserObject
    {
        get
        {
            if (string.IsNullOrEmpty(UserId))
                return null;


            // new Guid throws if UserId is not valid GUID text. A match returns the model's
            // existing entity.
            var user = GalleryModel.Instance.Model.Users.FirstOrDefault(c => c.Id == new Guid(UserId));
            if (user == null)
            {
                user = new User { Gallery = GalleryModel.Instance.Model, Id = new Guid(UserId), Login = Login };
                GalleryModel.Instance.Model.Users.Add(user);
            }

            return user;
        }
    }
}
