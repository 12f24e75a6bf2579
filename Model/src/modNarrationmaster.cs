using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Each of the four narration lines is its own protobuf member, numbered alphabetically
    /// together with CODE and CODEEXTRA, so renaming any of them changes the serialized layout.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modNarrationmaster : ModelBase<modNarrationmaster>
    {
        #region Property

        /// <summary>
        /// Gets or sets the CODE.
        /// </summary>
        /// <value>The CODE.</value>
        public string CODE { get; set; }

        /// <summary>
        /// Gets or sets the NARRATIO n1.
        /// </summary>
        /// <value>The NARRATIO n1.</value>
        public string NARRATION1 { get; set; }

        /// <summary>
        /// Gets or sets the NARRATIO n2.
        /// </summary>
        /// <value>The NARRATIO n2.</value>
        public string NARRATION2 { get; set; }

        /// <summary>
        /// Gets or sets the NARRATIO n3.
        /// </summary>
        /// <value>The NARRATIO n3.</value>
        public string NARRATION3 { get; set; }

        /// <summary>
        /// Gets or sets the NARRATIO n4.
        /// </summary>
        /// <value>The NARRATIO n4.</value>
        public string NARRATION4 { get; set; }

        /// <summary>
        /// Gets or sets the CODEEXTRA.
        /// </summary>
        /// <value>The CODEEXTRA.</value>
        public string CODEEXTRA { get; set; }

        #endregion
    }
}
