using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// Parses queued requests on worker threads and hands each result to its target; a request
	/// replaces a pending one with the same source key.
	/// </summary>
	public class ThreadedParseRequestDispatcher : IParseRequestDispatcher, IDisposable {
		private readonly List<IParseRequest> pending = new List<IParseRequest>();
		private readonly HashSet<string> running = new HashSet<string>();
		private readonly List<Thread> threads = new List<Thread>();
		private bool disposed;

		public ThreadedParseRequestDispatcher(int maxThreadCount) {
			// At least one worker is started, even for zero or a negative count.
			for (int index = 0; index < Math.Max(1, maxThreadCount); index++) {
				Thread thread = new Thread(this.Work) { IsBackground = true, Name = "Parse request dispatcher " + index };
				threads.Add(thread);
				thread.Start();
			}
		}

		public void QueueRequest(IParseRequest request) {
			lock (pending) {
				// At most one request per source key waits in the queue. A request for that key
				// that is already running is not affected.
				pending.RemoveAll(queued => queued.SourceKey == request.SourceKey);
				pending.Add(request);
				Monitor.PulseAll(pending);
			}
		}

		public void WaitForParse(string parseHashKey) {
			lock (pending) {
				// This returns once nothing for the key is queued or running, or once the
				// dispatcher is disposed.
				while (!disposed && (running.Contains(parseHashKey) || pending.Any(request => request.SourceKey == parseHashKey)))
					Monitor.Wait(pending);
			}
		}

		public IParseRequest[] GetPendingRequests() {
			lock (pending)
				return pending.ToArray();
		}

		public void RemovePendingRequests(string parseHashKey) {
			lock (pending) {
				pending.RemoveAll(request => request.SourceKey == parseHashKey);
				Monitor.PulseAll(pending);
			}
		}

		/// <summary>
		/// A parse already in progress is not interrupted. Its worker exits after finishing that
		/// request.
		/// </summary>
		public void Dispose() {
			lock (pending) {
				disposed = true;
				pending.Clear();
				Monitor.PulseAll(pending);
			}
		}

		private void Work() {
			while (true) {
				IParseRequest request;
				lock (pending) {
					// Workers take the first queued request whose key is not running, so two
					// requests for the same key never parse at once.
					while (!disposed && pending.FindIndex(queued => !running.Contains(queued.SourceKey)) < 0)
						Monitor.Wait(pending);
					if (disposed)
						return;
					request = pending[pending.FindIndex(queued => !running.Contains(queued.SourceKey))];
					pending.Remove(request);
					running.Add(request.SourceKey);
				}
				try {
					IParseData data = request.Parser.Parse(request);
					if (request.Target != null)
						request.Target.NotifyParseComplete(request, data);
				}
				catch (Exception) {
					// A failed parse leaves the target's parse data as it was.
				}
				finally {
					// This runs even when a parse throws, so waiters and workers blocked on this
					// key always wake.
					lock (pending) {
						running.Remove(request.SourceKey);
						Monitor.PulseAll(pending);
					}
				}
			}
		}
	}
}
