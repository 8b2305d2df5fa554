// The start program: the device runs the app and reads its commands from standard input.
// The account chooser answers with DEVICE_ACCOUNT when it is set.
using System;

namespace Device
{
    public static class Program
    {
        public static void Main()
        {
            var phone = new Android.Phone(typeof(LanriNor.Droid.MainApplication).Assembly, Environment.GetEnvironmentVariable("DEVICE_ACCOUNT"));
            phone.Start();
            Console.Write(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                try
                {
                    phone.Command(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                Console.Write(phone.Screen());
            }
        }
    }
}
