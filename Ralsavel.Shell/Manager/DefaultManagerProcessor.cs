/*
 * Splits manager records into processor tasks. When there are no more records than tasks, each
 * record gets its own task. Otherwise records are grouped by thread priority, and the largest
 * group is split until the task count is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace Ralsavel.Shell.Manager
{
public sealed class DefaultManagerProcessor : ManagerProcessor
{
/// <summary>
/// Returns the earliest of the lists with the greatest count; First throws if items is empty.
/// </summary>
private static List<T> getLargerList<T>(List<List<T>> items)
{
var larger = items.First();
foreach (var item in items.Skip(1))
{
if (item.Count > larger.Count)
{
larger = item;
}
}
return larger;
}
private DefaultManagerProcessor()
: base()
{
}
protected override void SetupTasks(ManagerRecord[] records)
{
var groupedRecords = records.GroupBy(record => record.ThreadPriority);
var groupedRecordsCount = groupedRecords.Count();
var maxTaskCount = GetMaxTaskCount();
// There is at least one task per priority group, e.g. 5 priorities with a maximum of 4 gives 5.
var tasksCount = Math.Max(groupedRecordsCount, maxTaskCount);
if (records.Length <= tasksCount)
{
var tasks1 = records.Select(record => new ManagerProcessorTask(new[] { record }));
SetTasks(tasks1);
return;
}
var listOfLists = groupedRecords.Select(recordsGroup => recordsGroup.ToList()).ToList();
// Halves the largest group until there are tasksCount groups, e.g. 9 records in one group for 3
// tasks give 3, 4, 2.
while (listOfLists.Count < tasksCount)
{
// Records outnumber tasks, which outnumber lists, so this list holds at least two records and
// count is at least one.
var larger = getLargerList(listOfLists);
var count = (larger.Count / 2);
var newList = larger.Take(count).ToList();
listOfLists.Add(newList);
larger.RemoveRange(0, count);
}
var tasks = listOfLists.Select(recordGroup => new ManagerProcessorTask(recordGroup));
SetTasks(tasks);
}
}
}
