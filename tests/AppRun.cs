using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Xunit.Sdk;

namespace PriralinPumpController.Tests
{
    /// <summary>
    /// The start program run as its user runs it: a process of its own (so each run starts the app
    /// afresh), driven through its console; Screen is what it printed last.
    /// </summary>
    sealed class AppRun : IDisposable
    {
        readonly Process process;
        readonly StringBuilder errors = new StringBuilder();

        public AppRun(string dataFolder = null, params string[] options)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "priralin-run-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Start.dll"));
            start.ArgumentList.Add(DataFolder);
            options.ToList().ForEach(start.ArgumentList.Add);
            process = Process.Start(start);
            process.ErrorDataReceived += (_, e) => { lock (errors) errors.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            Screen = Read();
        }

        public string DataFolder { get; }

        public string Screen { get; private set; }

        /// <summary>One console command; returns what it printed (the command's echo left out).</summary>
        public string Do(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = Read();
        }

        /// <summary>Waits as a user would until the screen shows the text.</summary>
        public string WaitFor(string text, double seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!Screen.Contains(text))
            {
                if (DateTime.UtcNow > until)
                    throw new XunitException($"\"{text}\" did not show within {seconds} s. The screen:\n{Screen}\n{errors}");
                Do("wait 0.2");
            }
            return Screen;
        }

        /// <summary>SCAN until the mode screen shows, answering the first visit's external-timer question.</summary>
        public void Connect(string timerAnswer = "No")
        {
            Do("tap SCAN");
            WaitFor("external timer");
            Do("tap " + timerAnswer);
        }

        /// <summary>From the mode screen: a schedule saved on the pump, then a factory reset that the closed pairing window refuses; ends on the scan screen.</summary>
        public void SaveAScheduleThenFailAFactoryReset()
        {
            Do("tap SWITCH TO SCHEDULE MODE");
            WaitFor("icon_schedule");
            Do("tap icon_schedule");
            Do("item 100");
            Do("tap Save");
            WaitFor("SWITCH TO MANUAL MODE");
            Do("tap icon_settings");
            Do("pairing closed");
            Do("tap RESET PUMP");
            Do("tap OK");
            Do("tap OK");
            WaitFor("Welcome to the Priralin");
        }

        /// <summary>The simulated pump's state.</summary>
        public string Pump() => Do("pump");

        /// <summary>A stored setting as its text, or null when not stored.</summary>
        public string Setting(string key)
        {
            var file = Path.Combine(DataFolder, "WelbeBex.Settings.json");
            using var json = JsonDocument.Parse(File.ReadAllText(file));
            return json.RootElement.TryGetProperty(key, out var value) ? value.ToString() : null;
        }

        public string Log() => File.ReadAllText(Path.Combine(DataFolder, "logdna.log"));

        string Read()
        {
            var text = new StringBuilder();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line.Length > 0)
                if (!line.StartsWith("> "))
                    text.AppendLine(line);
            if (line == null)
                throw new XunitException($"The start program ended. It printed:\n{text}\n{errors}");
            return text.ToString();
        }

        public void Dispose()
        {
            try
            {
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(5000))
                    process.Kill();
            }
            catch (InvalidOperationException) { }
            catch (IOException) { }
        }
    }
}
