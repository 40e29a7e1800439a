/*
 * Static wrapper that sizes the .NET thread pool once and forwards work items to it.
 */
using UnityEngine;
using System.Threading; 

public class AsyncService {
    private static int IDLE_IO_THREAD_PER_CORE = 10;
	
	public AsyncService()
	{
	}

	public static void Init()
	{
		// Worker threads range from 1 to the core count, and I/O threads from 10 to ten per core.
		// On 4 cores the maximums are 4 and 40.
		ThreadPool.SetMinThreads (1, IDLE_IO_THREAD_PER_CORE);
		ThreadPool.SetMaxThreads (SystemInfo.processorCount, SystemInfo.processorCount * IDLE_IO_THREAD_PER_CORE);
	}
	
	public static bool QueueUserWorkItem(WaitCallback callback)
	{
		return ThreadPool.QueueUserWorkItem(callback);
	}
	
	public static bool QueueUserWorkItem(WaitCallback callback, Object state)
	{
		return ThreadPool.QueueUserWorkItem(callback, state);
	}	
}
