/*
 * Ordered list of commands that can hold any mix of RepCommand subclasses.
 */
using System.Collections.Generic;

namespace EntLibRepositoryGen.Repository
{
    public class RepCommandCollection : List<RepCommand>
    {
    }
}
