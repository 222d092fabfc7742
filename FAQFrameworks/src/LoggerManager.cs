/*
 * Holds one static log4net logger that records exceptions at Info level under a fixed message.
 */
using System;
using log4net;
using log4net.Config;
using System.IO;

namespace FAQFrameworks {
    public class LoggerManager {

        private static readonly ILog log;

        static LoggerManager() {
            // Running in the static constructor guarantees Log4net.xml from the application base
            // directory is loaded before the first Log call.
            log = LogManager.GetLogger(typeof(LoggerManager));
            FileInfo fi = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log4net.xml"));
            XmlConfigurator.Configure(fi);            
        }

        public static void Log(Exception ex) {
            log.Info("HTTPModule错误", ex);
        }

    }
}
