using System;
using System.Runtime.CompilerServices;
using FtpTransferCore.ClientSettings;

namespace TransferProfiles
{
    [Serializable]
    public sealed class MobileQuickConnectProfile : QuickConnectProfile
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MobileQuickConnectProfile(string name, IClientSettings leftClientSettings, IClientSettings rightClientSettings)
            : base(name, leftClientSettings, rightClientSettings)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            var cloneLeftClientSettings = LeftFileManagerSettings.Clone();
            var cloneRightClientSettings = RightFileManagerSettings.Clone();

            return new MobileQuickConnectProfile(Name, cloneLeftClientSettings, cloneRightClientSettings);
        }
    }
}
