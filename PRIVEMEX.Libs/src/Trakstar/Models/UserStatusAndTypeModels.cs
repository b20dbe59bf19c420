/*
 * Wraps the user status and user type enums in small models that turn each value into a display
 * name through a switch. Both name properties are virtual, so a subclass can supply different
 * text, and any enum value without a case yields an empty string.
 */
using PRIVEMEX.Libs.Trakstar.Models;

using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Trakstar.Models
{
    public class UserStatusModel
    {
        public UserStatusModel(TrakstarEnums.UserStatusEnum userStatusEnum)
        {
            UserStatusEnum = userStatusEnum;
        }

        public TrakstarEnums.UserStatusEnum UserStatusEnum { get; set; }

        public virtual string UserStatusName
        {
            get
            {
                // Starts empty, so an enum value with no case below, such as one cast from an
                // out-of-range int, returns an empty string.
                string name = "";
                switch (UserStatusEnum)
                {
                    case TrakstarEnums.UserStatusEnum.All:
                        name = "All";
                        break;
                    case TrakstarEnums.UserStatusEnum.Active:
                        name = "Active";
                        break;
                    case TrakstarEnums.UserStatusEnum.Archived:
                        name = "Archived";
                        break;
                }

                return name;
            }
        }
    }

    /// <summary>
    /// Mirrors UserStatusModel for user types; the enum can be set after construction, and the name
    /// is recomputed on each read.
    /// </summary>
    public class UserTypeModel
    {
        public UserTypeModel(TrakstarEnums.UserTypeEnum userTypeEnum)
        {
            UserTypeEnum = userTypeEnum;
        }

        public TrakstarEnums.UserTypeEnum UserTypeEnum { get; set; }

        public virtual string UserTypeName
        {
            get
            {
                // Same fallback as UserStatusName: a value outside the five cases gives an empty
                // string.
                string name = "";
                switch (UserTypeEnum)
                {
                    case TrakstarEnums.UserTypeEnum.All:
                        name = "All";
                        break;
                    case TrakstarEnums.UserTypeEnum.Trainee:
                        name = "Trainee";
                        break;
                    case TrakstarEnums.UserTypeEnum.Trainer:
                        name = "Trainer";
                        break;
                    case TrakstarEnums.UserTypeEnum.Manager:
                        name = "Manager";
                        break;
                    case TrakstarEnums.UserTypeEnum.Administrator:
                        name = "Administrator";
                        break;
                }

                return name;
            }
        }
    }
}
