namespace MelbeMex
{
    /// <summary>
    /// Settings of the data import (SettingsFormImportData.xml in the ini folder): the folder the
    /// material data is imported from.
    /// </summary>
    public class SettingsFormImportData
    {
        public string DataPath { get; set; }
    }
}
