/*
 * Plain string holder for pinpad information fields and a response id and status.
 */
namespace ValroLin.Fit.PayTef.Models
{
    /// <summary>
    /// It has no JsonProperty attributes, so a serializer matches each field by its property name
    /// exactly as written, underscores included.
    /// </summary>
    public class PinpadDataResponse
    {
        public string PP_SERNUM { get; set; }
        public string PP_PARTNBR { get; set; }
        public string PP_MODEL { get; set; }
        public string PP_MNNAME { get; set; }
        public string PP_CAPAB { get; set; }
        public string PP_SOVER { get; set; }

        public string PP_SPECVER { get; set; }
        public string PP_MANVERS { get; set; }

        public string PP_APPVERS { get; set; }
        public string PP_GENVERS { get; set; }

        public string PP_KRNLVER { get; set; }

        public string PP_CTLSVER { get; set; }
        public string PP_MCTLSVER { get; set; }

        public string PP_VCTLSVER { get; set; }

        public string PP_AECTLSVER { get; set; }

        public string PP_DPCTLSVER { get; set; }

        public string PP_DSPTXTSZ { get; set; }

        public string PP_DSPGRSZ { get; set; }

        /// <summary>
        /// RSP_ID and RSP_STAT are strings like the fields above, and nothing here checks them.
        /// </summary>
        public string RSP_ID { get; set; }

        public string RSP_STAT { get; set; }
    }
}
