/*
 * Provides Splice, which removes a run of items from a list and returns them as a new list; the
 * report model uses it to cut its data into chunks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace winreg.Reports.Sheeps
{
    public static class ListExtension
    {
        public static List<T> Splice<T>(this List<T> source, int start, int size)
        {
            try
            {
                List<T> removed = source.Skip(start).Take(size).ToList();


                // With start 0 and fewer than size items left, the whole list is cleared; for
                // example, 6 items with size 34 returns all 6 and empties the list.
                if (source.Count >= size)
                {
                    source.RemoveRange(start, size);
                }
                else
                {
                    source.Clear();
                }
                return removed;
            }
            catch (Exception e)
            {
                // On failure the source is emptied and returned, so a caller looping until the
                // list is empty still stops.
                source.Clear();
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "ListExtension.Splice ", e.Message.ToString());
            }
            return source;
        }
    }
}
