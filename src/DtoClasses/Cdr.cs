using System;

namespace CloudDTO.Client.DtoClasses
{
    /// <summary>
    /// Client object for a call detail record.
    /// </summary>
    public class Cdr
    {
        public string ALeg { get; set; }
        public int Answersec { get; set; }
        public DateTime? AnswerStamp { get; set; }
        public int Billsec { get; set; }
        public string BLeg { get; set; }
    }
}
