// The start: does what a phone's head project does. It sets up the phone stand-in (a phone, or a tablet with
// --tablet), points the app at the broadcaster's API (an argument, else WELDEBEX_API, else the API stand-in it
// starts itself), starts the app and then takes the README's commands, printing the screen after each.
using System;
using System.Linq;
using Api;
using Handset;
using weldebex.Configurations;

var address = args.FirstOrDefault(a => !a.StartsWith("--")) ?? Environment.GetEnvironmentVariable("WELDEBEX_API");
AppConfig.RestApiBaseUrl = address ?? new ApiServer().Url;
Console.WriteLine(Phone.Start(args.Contains("--tablet")));
for (var line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
    Console.WriteLine(Phone.Run(line));
