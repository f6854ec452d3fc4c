// Stand-in for the phone: the person in front of it. Starts the app on the headless platform,
// prints the screen after each input and reads taps, typing and answers from the console.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ObraVan.Example
{
    public static class Program
    {
        public static void Main()
        {
            HeadlessPlatform.Init();
            HeadlessPlatform.StartApp();
            Console.WriteLine("Input: N (tap), N text (type, pick, switch), swipe N left|right, back, sleep, resume, start, quit.");
            Settle();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                    break;
                bool command = line == "sleep" || line == "resume" || line == "back" || line == "start";
                if (command || !ConsoleQuestions.TryAnswer(line))
                {
                    string error = line.Length == 0 ? null : Screen.Act(line);
                    if (error != null)
                        Console.WriteLine("! " + error);
                }
                Settle();
            }
            // Leaving the app sends it to sleep, as the phone does, so its properties are saved.
            HeadlessPlatform.Run(() => Application.Current.SendSleep());
            HeadlessPlatform.WaitUntil(() => HeadlessPlatform.IsIdle, 3000);
        }

        /// <summary>
        /// Waits until the app has finished what the input started (the screen stays the same and
        /// nothing is busy, at most five seconds), then prints the screen.
        /// </summary>
        static void Settle()
        {
            string screen = null;
            var end = DateTime.UtcNow.AddSeconds(5);
            while (DateTime.UtcNow < end)
            {
                Thread.Sleep(150);
                HeadlessPlatform.WaitUntil(() => HeadlessPlatform.IsIdle, 1000);
                string now = Screen.Render();
                bool settled = now == screen && !now.Contains("[busy]");
                screen = now;
                if (settled)
                    break;
            }
            Console.WriteLine();
            Console.Write(screen);
            ConsoleQuestions.Repeat();
        }
    }

    /// <summary>
    /// The default HeadlessPlatform.Ask: one question at a time on the console, answered by the
    /// input loop with a choice's number or a text.
    /// </summary>
    static class ConsoleQuestions
    {
        static readonly object one = new object();
        static readonly object state = new object();
        static string prompt;
        static string[] choices;
        static TaskCompletionSource<string> answer;

        public static string Ask(string question, string[] options)
        {
            lock (one)
            {
                var pending = new TaskCompletionSource<string>();
                lock (state)
                {
                    prompt = question;
                    choices = options;
                    answer = pending;
                }
                Repeat();
                string result = pending.Task.Result;
                lock (state)
                    answer = null;
                return result;
            }
        }

        public static void Repeat()
        {
            lock (state)
            {
                if (answer == null)
                    return;
                Console.WriteLine("? " + prompt);
                for (int i = 0; i < choices.Length; i++)
                    Console.WriteLine($"  {i + 1}) {choices[i]}");
            }
        }

        public static bool TryAnswer(string line)
        {
            lock (state)
            {
                if (answer == null)
                    return false;
                bool numbered = int.TryParse(line, out int n) && n >= 1 && n <= choices.Length;
                answer.TrySetResult(numbered ? choices[n - 1] : line);
                answer = null;
                return true;
            }
        }
    }
}
