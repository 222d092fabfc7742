/*
 * Holds the data for one recorded event: id, description, action code, time, user id and IP
 * address.
 */
using System;

namespace DTOFrameworks
{
    public class Event
    {
        public int EventId { get; set; }

        public string Description { get; set; }

        public int Action { get; set; }

        public DateTime Time { get; set; }

        public int UserId { get; set; }

        public string IP { get; set; }
    }
}
