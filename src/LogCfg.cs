/*
 * Serializable configuration tree for logging: which types to append and a list of settings for
 * each sink.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Comet.ServiceUtils
{
    #region LogCfg
    [Serializable()]
    public class LogCfg
    {
        public HashSet<LogTypeEnum> WhatTypesToAppend { get; set; }
        public List<LoggerCfg> Loggers { get; set; }
    }

    /// <summary>
    /// XmlInclude lets the serializer read and write both derived settings classes inside the
    /// Loggers list.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(EventLogLoggerCfg))]
    [XmlInclude(typeof(FileLoggerCfg))]
    public class LoggerCfg
    {
    }

    [Serializable()]
    public class EventLogLoggerCfg : LoggerCfg
    {
        public bool UseDefaultSource { get; set; }
        public string Source { get; set; }
    }

    [Serializable()]
    public class FileLoggerCfg : LoggerCfg
    {
        public string Filename { get; set; }
        public bool EraseExistingOnServiceStart { get; set; }
    }

    #endregion

}
