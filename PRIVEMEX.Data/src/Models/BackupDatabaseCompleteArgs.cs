/*
 * Reports a completed database backup: the database, the backup's path and its duration.
 */
using PRIVEMEX.Data.Db._Customization.Models.VG;
using System;

namespace PRIVEMEX.Data.Models;

public class BackupDatabaseCompleteArgs
{
    public PRIVEMEX_Database VGDatabase { get; set; }

    public string BackupPath { get; set; }

    public TimeSpan Duration { get; set; }
}
