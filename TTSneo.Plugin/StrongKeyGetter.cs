/*
 * Restricts callers by assembly identity. CreateFromAssembly builds a StrongName from an
 * assembly's name, version and public key token. CheckKey hashes the text of that key blob and
 * throws NotSupportedException unless the hash equals one of two fixed values.
 */
using System;
using System.Reflection;

namespace TTSneo.Plugin
{
    internal sealed class StrongKeyGetter
    {
        internal static System.Security.Policy.StrongName CreateFromAssembly(System.Reflection.Assembly assm)
        {
            AssemblyName assmName = assm.GetName();
            byte[] assmByteName = assmName.GetPublicKeyToken();
            // A null token ends the check here with the same exception that CheckKey throws for a
            // mismatched hash.
            if (assmByteName == null)
                throw new NotSupportedException();
            System.Security.Permissions.StrongNamePublicKeyBlob snPNB =
    new System.Security.Permissions.StrongNamePublicKeyBlob(assmByteName);
            return new System.Security.Policy.StrongName(snPNB, assmName.Name, assmName.Version);
        }

        internal static void CheckKey(Assembly asm)           // throws exception if tohash is wrong
        {
            System.Security.Policy.StrongName strongName = CreateFromAssembly(asm);
            System.Security.Permissions.StrongNamePublicKeyBlob blob = strongName.PublicKey;

            string publicKeyBlob = blob.ToString();
            // The string hash is widened to long only for the comparison below, and any other
            // value leads to the throw.
            long hashCode = publicKeyBlob.GetHashCode();
            if ((-1056998098 != hashCode) && //プラグイン作成用自分
                (1048267245 != hashCode)) //TTSneo.NET本体
                throw new NotSupportedException();
        }
    }
}
