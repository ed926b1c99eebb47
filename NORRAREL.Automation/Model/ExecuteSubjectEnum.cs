/*
 * Names what runs a job: Task is 0 and ConsoleManager is 1.
 */
namespace NORRAREL.Automation.Model
{
    /// <summary>
    /// 执行主体
    /// </summary>
    public enum ExecuteSubjectEnum
    {
        Task,
        ConsoleManager
    }
}
