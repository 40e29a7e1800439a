using System;
using System.Collections.Generic;
using System.IO;

namespace QEventRecord
{
    /// <summary>
    /// A log of game events kept in a file of the cache folder. Nothing is recorded until start;
    /// records wait in memory until save appends them to the file, one line each: time, user,
    /// platform, key and text, tab separated.
    /// </summary>
    public class EventRecord
    {
        private const string kFileName = "event_record.log";

        private string filePath_;
        private string userId_;
        private string platform_;
        private bool isStarted_ = false;
        private List<string> records_ = new List<string>();

        public EventRecord(string folder, string userId, string platform)
        {
            filePath_ = Path.Combine(folder, kFileName);
            userId_ = userId;
            platform_ = platform;
        }

        public void start()
        {
            isStarted_ = true;
        }

        public void setUserId(string userId)
        {
            userId_ = userId;
        }

        public void setPlatform(string platform)
        {
            platform_ = platform;
        }

        public void record(string key, string ext, bool saveNow = false)
        {
            if (!isStarted_)
            {
                return;
            }
            records_.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}", DateTime.Now, userId_, platform_, key, ext));
            if (saveNow)
            {
                save();
            }
        }

        public void save()
        {
            if (records_.Count == 0)
            {
                return;
            }
            File.AppendAllLines(filePath_, records_);
            records_.Clear();
        }
    }
}
