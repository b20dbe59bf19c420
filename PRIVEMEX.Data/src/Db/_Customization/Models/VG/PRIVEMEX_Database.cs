/*
 * Partial data holder describing one database: name, server, creation date, last backup date,
 * backup size in megabytes and backup path, all nullable.
 */
namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public partial class PRIVEMEX_Database
{
   
    public string? DatabaseName { get; set; }

    public DateTime? CreateDate { get; set; }

    public string? SQLServerName { get; set; }
   
    public DateTime? LastBackupDate { get; set; }
    
    public decimal? BackupSizeMB { get; set; }
    
    public string? BackupPath { get; set; }
}
