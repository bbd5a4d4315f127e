// Stand-in for the phone itself, as a console program: it launches the app, prints the screen,
// then plays one command a line from standard input and prints the screen after each.
using System;

namespace PhoneHost
{
    public static class Program
    {
        const string Usage = "Commands: tap NAME, wait MS, back";

        public static int Main()
        {
            try
            {
                var phone = new Phone();
                Console.Write(phone.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    if (words.Length == 0)
                    {
                        continue;
                    }
                    Console.WriteLine("> " + line.Trim());
                    if (words[0] == "tap" && words.Length == 2)
                    {
                        if (!phone.Tap(words[1]))
                        {
                            Console.WriteLine("Nothing named " + words[1] + " is there.");
                            continue;
                        }
                    }
                    else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out int milliseconds) && milliseconds >= 0)
                    {
                        phone.Wait(milliseconds);
                    }
                    else if (words[0] == "back" && words.Length == 1)
                    {
                        // On the first page the app closes, and so does the phone.
                        if (!phone.Back())
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        Console.WriteLine(Usage);
                        continue;
                    }
                    Console.Write(phone.Screen());
                }
                phone.Close();
                return 0;
            }
            catch (Exception exception)
            {
                // Left unhandled by the app, the exception ends it.
                Console.Error.WriteLine(exception);
                return 1;
            }
        }
    }
}
