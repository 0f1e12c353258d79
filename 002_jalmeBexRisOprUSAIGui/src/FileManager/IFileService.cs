/*
 * A service contract for sending image files to a file server in byte-array packages and for
 * comparing a server file's hash with one from the client. Both operations return a string.
 */
using System;
using System.ServiceModel;

namespace jalmeBex.Ris.Opr.US_AI.Gui.FileManager
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "FileManager.IFileService")]
    public interface IFileService
    {

        /// <summary>
        /// Each call carries one byte array, flagged as first and/or final package, for the image
        /// named by p_strImageUid.
        /// </summary>
        [OperationContractAttribute(Action = "http://tempuri.org/IFileService/UploadFiles", ReplyAction = "http://tempuri.org/IFileService/UploadFilesResponse")]
        string UploadFiles(bool p_blnIsTheFinalPackage, bool p_blnIsTheFirstPackage, string p_strImageUid, byte[] p_bytePackageArr, string p_strFileServerRelativePath);

        [OperationContractAttribute(Action = "http://tempuri.org/IFileService/CompareFileHashValue", ReplyAction = "http://tempuri.org/IFileService/CompareFileHashValueResponse")]
        string CompareFileHashValue(string p_strServerFileRelativePath, string p_strClientFileHashValue);
    }
}
