using System;

namespace CyveLix.Master.Code.config
{
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://config.zenlenex.example/zenlenex_config")]
    public enum TpSistema
    {
        
        /// <remarks/>
        Transmissor,
        
        /// <remarks/>
        JalviVanBase,
        
        /// <remarks/>
        JalviVanApp,
        
        /// <remarks/>
        Progercom,
        
        /// <remarks/>
        TelriZo,
        
        /// <remarks/>
        TelriZoTransmissor,
        
        /// <remarks/>
        TelriZoPcp,
        
        /// <remarks/>
        TorsaNoServer,
        
        /// <remarks/>
        ZenlenexSyncTerminalServer,
        
        /// <remarks/>
        ZenlenexSync,
        
        /// <remarks/>
        ZenlenexTerminalClient,
        
        /// <remarks/>
        GertecServer,
        
        /// <remarks/>
        TerminalServerGestor,
        
        /// <remarks/>
        TorsaNoClient,
        
        /// <remarks/>
        ZenlenexAtualizador,
        
        /// <remarks/>
        TelriZoEtiquetas,
        
        /// <remarks/>
        JalviVanFit,
        
        /// <remarks/>
        ZenlenexNFe,
    }
}
