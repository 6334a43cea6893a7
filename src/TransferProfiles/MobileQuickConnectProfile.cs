/*
 * A quick-connect profile whose Clone builds a new instance with the same name. It passes clones
 * of the left and right client settings rather than the same objects.
 */
using System;
using FtpTransferCore.ClientSettings;

namespace TransferProfiles
{
    [Serializable]
    public sealed class MobileQuickConnectProfile : QuickConnectProfile
    {
        public MobileQuickConnectProfile(string name, IClientSettings leftClientSettings, IClientSettings rightClientSettings)
            : base(name, leftClientSettings, rightClientSettings)
        {
        }

        public override object Clone()
        {
            return new MobileQuickConnectProfile(Name, LeftFileManagerSettings.Clone(), RightFileManagerSettings.Clone());
        }
    }
}
