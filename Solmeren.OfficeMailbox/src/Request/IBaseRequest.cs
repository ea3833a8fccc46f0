using System;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Data;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.Security.SBXML.Verification;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// Common contract for publication and withdrawal requests. The request is built with Create or
    /// Load and written out with Save.
    /// </summary>
    public interface IBaseRequest
    {
        /// <summary>
        /// Gets the id of the request
        /// </summary>
        int Id { get;  }

        /// <summary>
        /// A number for the request that is set separately from the integer Id.
        /// </summary>
        string CustomNumber { get; }

        /// <summary>
        /// Gets the type of the request
        /// </summary>
        RequestTypes? Type { get; }

        /// <summary>
        /// Gets or sets the content
        /// </summary>
        XDocumentContent Content { get; set; }

        /// <summary>
        /// Gets or sets the data
        /// </summary>
        XDocumentData DocumentData { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        XDocumentDescription DocumentDescription { get; set; }

        /// <summary>
        /// Gets the path to save or load the request
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets or sets name of the program which has created the file
        /// </summary>
        string Generator { get; set; }

        /// <summary>
        /// True when the request has a signature. VerifySignature checks that signature.
        /// </summary>
        bool IsSigned { get; }

        /// <summary>
        /// Saves to the xml under the specified path
        /// </summary>
        /// <param name="path">Specifies the path to save</param>
        void Save(string path);

        /// <summary>
        /// Gets the attachments
        /// </summary>
        /// <returns>Returns the attachments</returns>
        XAttachments GetAttachments();

        /// <summary>
        /// Gets the symbol of the request
        /// </summary>
        string Symbol { get; }

        /// <summary>
        /// Returns a summary of the legal acts in the request, used for previewing it.
        /// </summary>
        LegalActInfoPreview[] GetPreview();

        /// <summary>
        /// Creates the request under specified path
        /// </summary>
        /// <param name="requestInfo">Specifies the request details</param>
        /// <param name="isSignRequired">Specifies the value indicating whether request will be signed</param>
        /// <param name="legalActs">Specifies the files for request</param>
        void Create(RequestInfo requestInfo, bool isSignRequired, ILegalActInfo[] legalActs);

        /// <summary>
        /// Loads the request from the specified path
        /// </summary>
        /// <param name="path">Specifies the request path</param>
        IBaseRequest Load(string path);

        /// <summary>
        /// Verifies the request's signatures and returns the result of each check.
        /// </summary>
        SignaturesVerifyInfo VerifySignature();
    }
}
