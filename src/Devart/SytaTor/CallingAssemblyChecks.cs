/*
 * Compares the calling assembly's public key token against two fixed byte tokens. When the check
 * fails, it opens the trial form on a new foreground thread and returns false; otherwise it
 * returns true.
 */
namespace Devart.SytaTor
{
	using System.Reflection;
	using Devart.Shell;
	
	internal static class CallingAssemblyChecks
	{
		internal static bool Check(Assembly callingAssembly, IProductInfo productInfo)
		{
			byte[] outDatedPublicKeyToken = new byte[] { 9, 175, 115, 0, 238, 194, 55, 1 };
			byte[] systemToken = new byte[] { 183, 122, 92, 86, 25, 52, 224, 137 };
			
			byte[] publicKeyToken = callingAssembly.GetName().GetPublicKeyToken();
			
			// The flag starts true only when the lengths match, and the loop clears it at the
			// first differing byte.
			bool icorrectToken = publicKeyToken.Length == systemToken.Length;
			if (icorrectToken)
			{
				for (int i = 0; i < publicKeyToken.Length; i++)
				{
					if (publicKeyToken[i] != systemToken[i])
					{
						icorrectToken = false;
						break;
					}
				}
			}
			
			// This flag depends only on the token length, not on its bytes.
			bool versionIsNotOk = publicKeyToken.Length == outDatedPublicKeyToken.Length;
			if (icorrectToken)
			{
				for (int i = 0; i < publicKeyToken.Length; i++)
				{
					if (publicKeyToken[i] != outDatedPublicKeyToken[i])
					{
						icorrectToken = false;
						break;
					}
				}
			}
				
			if (!versionIsNotOk && !icorrectToken)
			{
				// The thread is foreground (IsBackground false), so it keeps the process alive
				// while the trial form is open.
				new System.Threading.Thread(delegate() { TrialForm.Show(productInfo, 0, 0); }) { IsBackground = false }.Start();
				
				return false;
			}
			
			return true;
		}
	}
}
