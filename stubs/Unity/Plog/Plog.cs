// Stand-in for Plog, the logging library: a small console/file logger.
using System;
using System.Collections.Generic;
using System.IO;
using Plog.Config;
using Plog.Targets;

namespace Plog
{
    public enum Level
    {
        Debug,
        Info,
        Error
    }

    public static class LogManager
    {
        // With no configuration set, the console gets Info and above.
        private static Configuration _configuration = Configuration.Default();

        public static Configuration Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }
    }

    public class Logger
    {
        private readonly string _name;

        internal Logger(string name)
        {
            _name = name;
        }

        public void Debug(string format, params object[] args)
        {
            Write(Level.Debug, format, args);
        }

        public void Info(string format, params object[] args)
        {
            Write(Level.Info, format, args);
        }

        public void Error(string format, params object[] args)
        {
            Write(Level.Error, format, args);
        }

        private void Write(Level level, string format, object[] args)
        {
            var message = args.Length == 0 ? format : string.Format(format, args);
            foreach (var rule in LogManager.Configuration.Rules)
            {
                if (level >= rule.MinimumLevel)
                {
                    rule.Target.Write(level, _name, message);
                }
            }
        }
    }
}

namespace Plog.Config
{
    public class Configuration
    {
        internal readonly List<Rule> Rules = new List<Rule>();

        public void AddRule(Rule rule)
        {
            Rules.Add(rule);
        }

        internal static Configuration Default()
        {
            var configuration = new Configuration();
            configuration.AddRule(new Rule(new ConsoleTarget()) { MinimumLevel = Level.Info });
            return configuration;
        }
    }

    public class Rule
    {
        public Rule(Target target)
        {
            Target = target;
        }

        internal Target Target { get; private set; }

        public Level MinimumLevel { get; set; }
    }
}

namespace Plog.Targets
{
    public abstract class Target
    {
        public string Template { get; set; } = "${date} ${level} ${logger} ${message}";

        internal void Write(Level level, string logger, string message)
        {
            Write((Template ?? string.Empty).Replace("${date}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"))
                .Replace("${level}", level.ToString().ToUpperInvariant()).Replace("${logger}", logger).Replace("${message}", message));
        }

        protected abstract void Write(string line);
    }

    public class ConsoleTarget : Target
    {
        protected override void Write(string line)
        {
            Console.WriteLine(line);
        }
    }

    public class FileTarget : Target
    {
        private StreamWriter _writer;

        public string Filename { get; set; }

        public void Initialize()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Filename)));
            _writer = new StreamWriter(Filename, true) { AutoFlush = true };
        }

        protected override void Write(string line)
        {
            lock (this)
            {
                _writer.WriteLine(line);
            }
        }
    }
}
