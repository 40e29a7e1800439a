/*
 * Queues notice strings in a static list; nthPopNotice returns them all in push order and empties
 * the queue.
 */
using System.Collections.Generic;

public class NoticeHolder
{
    private static List<string> noticesList_ = new List<string>();

    public static void nthPushNotice(string notice)
    {
        noticesList_.Add(notice);
    }

    public static string[] nthPopNotice()
    {
        string[] localArray = noticesList_.ToArray();
        noticesList_.Clear();
        return localArray;
    }

}
