/*
 * Holds process-wide static state that every page shares. It covers the main window reference, the
 * version text that the update check in SettingsPageUC compares with the server's, and the
 * activation flag and email that decide what the settings page shows. It also holds the scan
 * counters and the lists of scanned metadata and recoverable items.
 */
using KFS.FileSystems;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows;

namespace UndoIt
{
    public partial class App : Application
    {
        /// <summary>
        /// Stays null until some code assigns it, so readers must check before use.
        /// </summary>
        public static Window mainWindow = null;

        //**********************************************************************
        // CONSTANTS
        //**********************************************************************
        public static string softName = "UNDOIT";
        // IMPORTANT
        public static string currentVersion = "1.0.0.8";
        /// <summary>
        /// When true, the settings page shows yourEmail as the licensee and hides its purchase
        /// panel.
        /// </summary>
        public static bool isActivation = false;
        public static int activeVersion = 1;
        /// <summary>
        /// A full path starting with the hive name, which is the form Registry.GetValue and
        /// Registry.SetValue accept, paired with the value name below.
        /// </summary>
        public static string keyNameRegistry = @"HKEY_CURRENT_USER\UndoItRegistry";
        public static string valueNameRegistry = "ActiveStatus";
        public static string yourEmail = "";
        public static string purchaseLinkApp = "http://undoit-shop.example/?download&purchaseundoit";
        public static string versionLinkApp = "http://undoit-shop.example/UndoIt/version";

        //**********************************************************************
        public static ulong totalFiles = 0;
        public static ulong totalFilesScanned = 0;

        //**********************************************************************
        public static List<INodeMetadata> iNodeMetadataList = new List<INodeMetadata>();
        /// <summary>
        /// ObservableCollection raises change notifications, so controls bound to it refresh as
        /// items are added or removed.
        /// </summary>
        public static ObservableCollection<Undelete> undeleteList = new ObservableCollection<Undelete>();
        
        //**********************************************************************
        public static ResourceDictionary currentLanguage = new ResourceDictionary();
        public static bool isLanguageChanged = false;
    }
}
