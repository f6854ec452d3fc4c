// Stands in for the AFXControls library: its Xamarin.Forms Device helpers.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AFXControls.Extensions
{
    public static class XFDeviceExtensions
    {
        /// <summary>
        /// Runs the action on the main thread; the returned task ends when the action's task ends
        /// and carries its exception.
        /// </summary>
        public static Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            var completion = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await action();
                    completion.SetResult(null);
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            });
            return completion.Task;
        }
    }
}
