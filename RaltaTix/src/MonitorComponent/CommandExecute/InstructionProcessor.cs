using System.Collections.Generic;
using System.Threading.Tasks;
using RaltaTix.entity;

namespace RaltaTix.MonitorComponent.CommandExecute
{
    public abstract class InstructionProcessor
    {
        /// <summary>
        /// Implementations receive a batch of instructions and return one result array for the
        /// whole batch once the task completes.
        /// </summary>
        public abstract Task<ExeCmdResult[]> ProcessAsync(IEnumerable<AppInfo> instructions);
    }
}
