// Stand-in for UniRx, the reactive extensions for Unity: the operators and timers that the game's
// scripts call. The timers run on the engine's frame clock, on the main thread, as they do in Unity.
using System;
using UnityEngine;

namespace UniRx
{
	public static class Observable
	{
		/// <summary>
		/// 0, 1, 2, ... once each period, from the time of subscription.
		/// </summary>
		public static IObservable<long> Interval(TimeSpan period)
		{
			return Every(period, true);
		}

		/// <summary>
		/// 0 once the time is due, then the end.
		/// </summary>
		public static IObservable<long> Timer(TimeSpan dueTime)
		{
			return Every(dueTime, false);
		}

		public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return new AnonymousObservable<T>(observer => source.Subscribe(new AnonymousObserver<T>(value => {
				if (predicate(value))
				{
					observer.OnNext(value);
				}
			}, observer.OnCompleted)));
		}

		/// <summary>
		/// The values up to the first that fails the predicate; then the end, and the source is left.
		/// </summary>
		public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return new AnonymousObservable<T>(observer => {
				IDisposable subscription = null;
				bool done = false;
				subscription = source.Subscribe(new AnonymousObserver<T>(value => {
					if (done)
					{
						return;
					}
					if (predicate(value))
					{
						observer.OnNext(value);
						return;
					}
					done = true;
					observer.OnCompleted();
					if (subscription != null)
					{
						subscription.Dispose();
					}
				}, observer.OnCompleted));
				if (done)
				{
					subscription.Dispose();
				}
				return subscription;
			});
		}

		public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
		{
			return source.Subscribe(new AnonymousObserver<T>(onNext, () => { }));
		}

		private static IObservable<long> Every(TimeSpan period, bool repeat)
		{
			return new AnonymousObservable<long>(observer => {
				long count = 0;
				long due = Host.Milliseconds + (long)period.TotalMilliseconds;
				bool disposed = false;
				Host.AddTicker(() => {
					while (!disposed && Host.Milliseconds >= due)
					{
						observer.OnNext(count++);
						due += (long)period.TotalMilliseconds;
						if (!repeat)
						{
							disposed = true;
							observer.OnCompleted();
						}
					}
					return !disposed;
				});
				return new Disposable(() => disposed = true);
			});
		}

		private class AnonymousObservable<T> : IObservable<T>
		{
			private readonly Func<IObserver<T>, IDisposable> _Subscribe;

			public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
			{
				_Subscribe = subscribe;
			}

			public IDisposable Subscribe(IObserver<T> observer)
			{
				return _Subscribe(observer);
			}
		}

		private class AnonymousObserver<T> : IObserver<T>
		{
			private readonly Action<T> _Next;
			private readonly Action _Completed;

			public AnonymousObserver(Action<T> next, Action completed)
			{
				_Next = next;
				_Completed = completed;
			}

			public void OnNext(T value)
			{
				_Next(value);
			}

			public void OnError(Exception error)
			{
				throw error;
			}

			public void OnCompleted()
			{
				_Completed();
			}
		}
	}
}
