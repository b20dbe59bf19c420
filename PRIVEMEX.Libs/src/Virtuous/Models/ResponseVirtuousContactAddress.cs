/*
 * Holds a list of addresses. With no JSON attribute, it binds by property name.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using System.Collections.Generic;

    public class ResponseVirtuousContactAddress
    {
        public List<VirtuousAddress> Addresses { get; set; }
    }
}
