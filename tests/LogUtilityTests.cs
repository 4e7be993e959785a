// LogUtility is static, so its tests stay in this one class, which xunit runs one test at a time.
using System;
using System.Linq;
using Xunit;

namespace Common.Log.Tests
{
    using log4net;
    using log4net.Appender;
    using log4net.Config;
    using log4net.Core;
    using log4net.Repository.Hierarchy;

    /// <summary>
    /// Checks LogUtility by capturing its events in one in-memory appender, attached once to the
    /// repository of LogUtility's logger and emptied before each test. Each test logs through
    /// LogUtility, pops the captured events, and asserts on their level, message, logger name or
    /// exception. Tests that change the logger or its level restore it in a finally block, so later
    /// tests see the default setup.
    /// </summary>
    public class LogUtilityTests
    {
        private static readonly MemoryAppender Appender = new MemoryAppender();

        static LogUtilityTests()
        {
            // Configures the repository that owns LogUtility's logger rather than the default one,
            // so its events reach Appender through that repository's root.
            BasicConfigurator.Configure(LogUtility.Logger.Logger.Repository, Appender);
        }

        public LogUtilityTests()
        {
            // xunit builds a new instance for each test, so this drops events left by the previous
            // test.
            Appender.Clear();
        }

        [Fact]
        public void EachLevelLogsOnCommonLogger()
        {
            LogUtility.Debug("d");
            LogUtility.Info("i");
            LogUtility.Warn("w");
            LogUtility.Error("e");
            LogUtility.Fatal("f");
            var events = Appender.PopAllEvents();
            Assert.Equal("DEBUG d,INFO i,WARN w,ERROR e,FATAL f", string.Join(",", events.Select(e => e.Level + " " + e.RenderedMessage)));
            Assert.All(events, e => Assert.Equal("CommonLogger", e.LoggerName));
        }

        [Fact]
        public void FormattedFollowsStringFormat()
        {
            LogUtility.InfoFormatted("{0} items", 3);
            Assert.Equal("3 items", Assert.Single(Appender.PopAllEvents()).RenderedMessage);
        }

        [Fact]
        public void ExceptionStandsApartFromMessage()
        {
            var exception = new InvalidOperationException("boom");
            LogUtility.Error("e", exception);
            LogUtility.Fatal("f", exception);
            var events = Appender.PopAllEvents();
            // Error and Fatal render only the message text, while the exception travels separately
            // as ExceptionObject.
            Assert.Equal("ef", string.Concat(events.Select(e => e.RenderedMessage)));
            Assert.All(events, e => Assert.Same(exception, e.ExceptionObject));
        }

        [Fact]
        public void ReplacedLoggerTakesLaterCalls()
        {
            var original = LogUtility.Logger;
            // Taken from the same repository as the original, so the new logger still reaches
            // Appender through the root.
            LogUtility.Logger = LogManager.GetLogger(original.Logger.Repository.Name, "Other");
            try
            {
                LogUtility.Info("i");
                Assert.Equal("Other", Assert.Single(Appender.PopAllEvents()).LoggerName);
            }
            finally
            {
                LogUtility.Logger = original;
            }
        }

        [Fact]
        public void ConfiguredLevelDecidesWhatIsLogged()
        {
            var logger = (Logger)LogUtility.Logger.Logger;
            logger.Level = Level.Warn;
            try
            {
                LogUtility.Debug("d");
                LogUtility.Info("i");
                LogUtility.Warn("w");
                Assert.Equal("w", Assert.Single(Appender.PopAllEvents()).RenderedMessage);
            }
            finally
            {
                // A null level makes the logger inherit its level from the hierarchy again.
                logger.Level = null;
            }
        }
    }
}
