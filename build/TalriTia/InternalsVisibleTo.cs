// The tests reach the library's internal classes (CPacketSign, CConnExtHead, CNetAcceptorsMgr).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]
