/*
 * Uploads one local file to the configured S3-compatible bucket under a per-upload key prefix, and
 * blocks until the put finishes.
 */
using Amazon.S3;
using Amazon.S3.Model;
using ChkEyeCL.Properties;

namespace ChkEyeCL.Network
{
	public static class NT_AwsS3
	{
		// sPath + sFile を S3 の sRegUid/sFile に置き、完了を待つ
		public static void UploadFileAsyncMain(string sPath, string sFile, string sRegUid)
		{
			// ForcePathStyle puts the bucket in the URL path, so ServiceURL can be a plain host
			// and port.
			AmazonS3Config config = new AmazonS3Config { ServiceURL = Settings.Default.S3ServiceUrl, ForcePathStyle = true };
			using (AmazonS3Client client = new AmazonS3Client(config))
			{
				client.PutObjectAsync(new PutObjectRequest { BucketName = Settings.Default.S3Bucket, Key = sRegUid + "/" + sFile, FilePath = sPath + sFile }).Wait();
			}
		}
	}
}
