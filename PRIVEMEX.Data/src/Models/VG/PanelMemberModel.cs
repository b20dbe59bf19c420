/*
 * Links a person to a panel by PersK and PanelK, with an IsOnPanel flag and the Person navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG;

public class PanelMemberModel
{
    [Key]
    public int PanelMemK { get; set; }

    public int PanelK { get; set; }

    public int PersK { get; set; }

    public bool IsOnPanel { get; set; }

    public PersonModel Person { get; set; }

}
