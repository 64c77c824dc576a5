/*
 * Stores one call record; AnswerStamp is nullable, and the example prints never when it is null.
 */
using System;

namespace CloudDAL.Adapter54.EntityClasses
{
    /// <summary>
    /// Stored call detail record.
    /// </summary>
    public class CdrEntity
    {
        public string ALeg { get; set; }
        public int Answersec { get; set; }
        public DateTime? AnswerStamp { get; set; }
        public int Billsec { get; set; }
        public string BLeg { get; set; }
    }
}
