using System.ServiceModel;

namespace jalmeBex.Ris.Opr.US_AI.Gui.FileManager
{
    /// <summary>
    /// WCF client of the file service (IFileService over BasicHttpBinding); the endpoint
    /// "BasicHttpBinding_IFileService" of the exe's config says where it is.
    /// </summary>
    public class FileServiceClient : ClientBase<IFileService>, IFileService
    {
        public FileServiceClient()
        {
        }

        public FileServiceClient(string p_strEndpointConfigurationName) : base(p_strEndpointConfigurationName)
        {
        }

        public string UploadFiles(bool p_blnIsTheFinalPackage, bool p_blnIsTheFirstPackage, string p_strImageUid, byte[] p_bytePackageArr, string p_strFileServerRelativePath)
        {
            return Channel.UploadFiles(p_blnIsTheFinalPackage, p_blnIsTheFirstPackage, p_strImageUid, p_bytePackageArr, p_strFileServerRelativePath);
        }

        public string CompareFileHashValue(string p_strServerFileRelativePath, string p_strClientFileHashValue)
        {
            return Channel.CompareFileHashValue(p_strServerFileRelativePath, p_strClientFileHashValue);
        }
    }
}
