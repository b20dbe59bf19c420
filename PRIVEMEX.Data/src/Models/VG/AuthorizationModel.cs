/*
 * Holds one authorization row that links a role, an item and an access level, with a copy
 * constructor that can also clone the related access level, item, area and item type. A shallow
 * copy takes only the scalar keys and audit fields. A deep copy builds new nested objects but
 * reuses the source's AccessLevelsAvailable list instance. Four computed flags compare
 * AccessLevelK with values of the Libs.DbEnums.AccessLevel enum.
 */
namespace PRIVEMEX.Data.Models.VG;

public class AuthorizationModel
{
    public AuthorizationModel() { }
    /// <summary>
    /// With copyDeep true, which is the default, modelToCopy.AccessLevel, AuthorizationItem and
    /// AuthorizationItem.AuthorizationArea must be non-null because they are dereferenced without
    /// checks. Only AuthorizationItemType is null-checked.
    /// </summary>
    public AuthorizationModel(AuthorizationModel modelToCopy, bool copyDeep = true)
    {
        AuthorizationK = modelToCopy.AuthorizationK;
        AuthorizationRoleK = modelToCopy.AuthorizationRoleK;
        AuthorizationItemK = modelToCopy.AuthorizationItemK;
        AccessLevelK = modelToCopy.AccessLevelK;
        CreatedDate = modelToCopy.CreatedDate;
        CreatedBy = modelToCopy.CreatedBy;

        // When copyDeep is false, AccessLevel and AuthorizationItem are never assigned and stay
        // null on the copy.
        if (copyDeep)
        {
            AccessLevel = new AccessLevelModel
            {
                AccessLevelK = modelToCopy.AccessLevel.AccessLevelK,
                Description = modelToCopy.AccessLevel.Description,
                Text = modelToCopy.AccessLevel.Text,
                Enum = modelToCopy.AccessLevel.Enum,
            };
            AuthorizationItem = new AuthorizationItemModel
            {
                AuthorizationItemK = modelToCopy.AuthorizationItem.AuthorizationItemK,
                AuthorizationAreaK = modelToCopy.AuthorizationItem.AuthorizationAreaK,
                AuthorizationItemTypeK = modelToCopy.AuthorizationItem.AuthorizationItemTypeK,
                Description = modelToCopy.AuthorizationItem.Description,
                Comments = modelToCopy.AuthorizationItem.Comments,
                Enum = modelToCopy.AuthorizationItem.Enum,
                SubArea = modelToCopy.AuthorizationItem.SubArea,
                AuthorizationArea = new AuthorizationAreaModel
                {
                    AuthorizationAreaK = modelToCopy.AuthorizationItem.AuthorizationArea.AuthorizationAreaK,
                    Text = modelToCopy.AuthorizationItem.AuthorizationArea.Text,
                    Description = modelToCopy.AuthorizationItem.AuthorizationArea.Description,
                    Enum = modelToCopy.AuthorizationItem.AuthorizationArea.Enum,
                }
            };
            // A null item type on the source leaves the copied item's AuthorizationItemType unset.
            if (modelToCopy.AuthorizationItem.AuthorizationItemType != null)
            {
                AuthorizationItem.AuthorizationItemType = new AuthorizationItemTypeModel
                {
                    AuthorizationItemTypeK = modelToCopy.AuthorizationItem.AuthorizationItemType.AuthorizationItemTypeK,
                    Enum = modelToCopy.AuthorizationItem.AuthorizationItemType.Enum,
                    Text = modelToCopy.AuthorizationItem.AuthorizationItemType.Text
                };

                // A null or empty list is skipped. A non-empty list is assigned by reference, so
                // both models share one list and a change made through either shows in the other.
                if(modelToCopy.AuthorizationItem.AuthorizationItemType.AccessLevelsAvailable?.Any() == true)
                {
                    AuthorizationItem.AuthorizationItemType.AccessLevelsAvailable = modelToCopy.AuthorizationItem.AuthorizationItemType.AccessLevelsAvailable;
                }
            }
        }
    }

    public int AuthorizationK { get; set; }
    public int AuthorizationRoleK { get; set; }
    public int AuthorizationItemK { get; set; }
    public int AccessLevelK { get; set; }
    public DateTime CreatedDate { get; set; }
    public int CreatedBy { get; set; }
    public AccessLevelModel AccessLevel { get; set; }
    public AuthorizationItemModel AuthorizationItem { get; set; }
    /// <summary>
    /// Each flag tests AccessLevelK against one AccessLevel enum value. A key that matches none of
    /// them makes all four flags false.
    /// </summary>
    public bool IsNoAccess => AccessLevelK == (int)Libs.DbEnums.AccessLevel.NA;
    public bool IsReadOnly => AccessLevelK == (int)Libs.DbEnums.AccessLevel.RO;
    public bool IsReadWrite => AccessLevelK == (int)Libs.DbEnums.AccessLevel.RW;
    public bool HasAccess => AccessLevelK == (int)Libs.DbEnums.AccessLevel.HA;
}
