/*
 * Defines user status and user type values, each with All as zero.
 */
namespace PRIVEMEX.Libs.Trakstar.Models
{
    public static class TrakstarEnums
    {
        public enum UserStatusEnum { All=0, Active=1, Archived=2 }
        public  enum UserTypeEnum { All = 0, Trainee =1, Trainer = 2, Manager = 3, Administrator = 4 }
    }
}
