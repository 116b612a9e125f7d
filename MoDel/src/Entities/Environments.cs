/*
 * Region choices UK and EU, numbered from 1, each labelled through a TextResources key.
 */
using System.ComponentModel.DataAnnotations;
using MoDel.Resx;

namespace MoDel.Entities
{
    public enum Environments
    {
        [Display(Description = "UK", ResourceType = typeof(TextResources))] UK = 1,
        [Display(Description = "EU", ResourceType = typeof(TextResources))] EU = 2
    }
}
