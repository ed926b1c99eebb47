/*
 * Gives the shape that DIConfig deserializes from Modules.json: module entries with an assembly
 * path, a type name and an order.
 */
using System.Collections.Generic;

namespace RenreTro.Framework
{
    class ModuleManager
    {
        public IEnumerable<ModuleItem> Modules { get; set; }
    }

    class ModuleItem
    {
        public string ModulePath { get; set; }
        public string ModuleType { get; set; }

        public long Order { get; set; }
    }
}
