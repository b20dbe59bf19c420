/*
 * Wraps a list of VirtuousOrganization values held in a private property.
 */
namespace PRIVEMEX.Libs.Virtuous.Models
{
    using System.Collections.Generic;

    public class ResponseVirtuousOrganizations
    {
        private List<VirtuousOrganization> Organizations { get; set;}
    }
}
