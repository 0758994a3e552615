using System;
using System.Collections;
using System.Collections.Generic;
using ObdaFen.Thread;
using Stubs;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ObdaFenThreadTests
{
	public ObdaFenThreadTests()
	{
		Engine.Reset();
		Engine.Echo = false;
	}

	[Fact]
	public void SerialExecutorRunsEachTaskToItsEndInOrder()
	{
		List<string> order = new List<string>();
		Action finishFirst = null;
		SerialTask first = new SerialTask();
		// The step keeps its callback instead of calling it, so the task waits on this step until
		// the test calls finishFirst.
		first.Add(done => { order.Add("a"); finishFirst = done; });
		first.Add(done => { order.Add("b"); done(); });
		SerialTask second = new SerialTask();
		second.Add(done => { order.Add("c"); done(); });
		SerialExecutor executor = new SerialExecutor();
		executor.AddThread(first);
		executor.AddThread(second);
		ResultState result = ResultState.Invalid;

		executor.Start(r => result = r);
		Engine.Run(0.5f);
		// After half a second only "a" has run and the executor is still Runnable, because step b
		// and the second task wait on the unfinished step.
		Assert.Equal(new[] { "a" }, order);
		Assert.Equal(ThreadState.Runnable, executor.threadState);

		finishFirst();
		Assert.True(Engine.RunUntil(() => result != ResultState.Invalid, 2f));
		Assert.Equal(new[] { "a", "b", "c" }, order);
		Assert.Equal(ResultState.Success, result);
		Assert.Equal(ThreadState.Terminated, executor.threadState);
		Assert.Empty(ThreadManager.instance.threadList);
	}

	[Fact]
	public void AnErrorInOneThreadDropsTheRestAndEndsTheExecutorWithError()
	{
		List<string> order = new List<string>();
		SerialTask failing = new SerialTask();
		// This step never calls done, so only the error notice can end the task.
		failing.Add(done => order.Add("a"));
		SerialTask never = new SerialTask();
		never.Add(done => { order.Add("b"); done(); });
		SerialExecutor executor = new SerialExecutor();
		executor.AddThread(failing);
		executor.AddThread(never);
		ResultState result = ResultState.Invalid;

		executor.Start(r => result = r);
		Engine.Run(0.2f);
		failing.SendErrorNotify();
		Engine.Run(0.5f);

		// The second task never starts: the error drops it and ends the executor with Error.
		Assert.Equal(new[] { "a" }, order);
		Assert.Equal(ResultState.Error, failing.resultState);
		Assert.Equal(ResultState.Error, result);
		Assert.Equal(ThreadState.Terminated, executor.threadState);
	}

	[Fact]
	public void AnInterruptedThreadReportsOnceAndStopsItsWork()
	{
		int runs = 0, reports = 0;
		SerialTask task = new SerialTask();
		task.Add(done => runs++);
		ResultState result = ResultState.Invalid;

		task.Start(r => { result = r; reports++; });
		Engine.Run(0.2f);
		// Sending the interrupt twice still gives one report, and the step that never ends ran
		// once.
		task.SendInterruptNotify();
		task.SendInterruptNotify();
		Engine.Run(0.2f);

		Assert.Equal(1, runs);
		Assert.Equal(1, reports);
		Assert.Equal(ResultState.Interrupt, result);
		Assert.Equal(ThreadState.Terminated, task.threadState);
	}

	[Fact]
	public void ThreadTimerAsksForAFrameOnlyOnceItsShareOfTheFrameIsUsed()
	{
		// The first two checks are false. After a 20 ms sleep the next check is true, and the
		// check after that is false again.
		ThreadTimer timer = new ThreadTimer(0.5f);
		Assert.False(timer.IsRefresh());
		Assert.False(timer.IsRefresh());
		System.Threading.Thread.Sleep(20);
		Assert.True(timer.IsRefresh());
		Assert.False(timer.IsRefresh());
	}

	class Host : MonoBehaviour { }

	static IEnumerator Count(List<int> ticks)
	{
		// Adds one tick per frame and never ends on its own, so only stopping the coroutine ends
		// it.
		for (int i = 0; ; i++) { ticks.Add(i); yield return null; }
	}

	[Fact]
	public void CoroutineListStartsOnlyOnAnActiveHostAndStopsAllItStarted()
	{
		GameObject go = new GameObject("host");
		Host host = go.AddComponent<Host>();
		CoroutineList list = new CoroutineList(host);
		List<int> ticks = new List<int>();

		list.AddWithStartCoroutine(Count(ticks));
		Engine.Run(0.1f);
		list.RemoveAllWithStopCoroutine();
		int stoppedAt = ticks.Count;
		Engine.Run(0.1f);
		Assert.True(stoppedAt > 1);
		// At most one tick may follow the stop.
		Assert.True(ticks.Count <= stoppedAt + 1);

		go.SetActive(false);
		// On an inactive host nothing starts and the add returns null.
		Assert.Null(list.AddWithStartCoroutine(Count(ticks)));
	}
}
