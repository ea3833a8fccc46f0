/*
 * Holds a legislative body's term and the meetings within it, forming the tree of body, terms and
 * meetings used in LegislativeBodyModel. LegislativeBodyId and TermId hold the ids of the parent
 * records, and the constructor starts Meetings as an empty list.
 */
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public class LegislativeBodyTermModel
    {
        public int Id { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string Name { get; set; }
        public int LegislativeBodyId { get; set; }
        public List<LegislativeBodyMeetingModel> Meetings { get; set; }

        public LegislativeBodyTermModel()
        {
            Meetings = new List<LegislativeBodyMeetingModel>();
        }
    }

    public class LegislativeBodyMeetingModel
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public int TermId { get; set; }
    }
}
