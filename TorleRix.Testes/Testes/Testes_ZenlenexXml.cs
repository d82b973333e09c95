/*
 * Signs a sample electronic invoice XML with ZenlenexXml.AssinarXML. It passes the document, a
 * certificate string, and the name of the element to sign. The certificate string has the same
 * pipe-joined form that TesteCertificado hands to RetornarCertificado. The test has no assertion,
 * so it passes whenever AssinarXML returns and fails on any exception it throws.
 */
using TorleRix.Util;
using Xunit;

namespace TorleRix.Testes.Testes
{
    public class Testes_ZenlenexXml
    {
        [Fact]
        public void TesteDeAssinaturaDeCertificado()
        {
            // Starts null and is passed by ref, so AssinarXML can assign the certificate it used;
            // the test does not read it afterwards.
            System.Security.Cryptography.X509Certificates.X509Certificate2 xXmlCertificado = null;
            // A new ZenlenexXml is created here, and no other call is made on it before
            // AssinarXML.
            ZenlenexXml xXml = new ZenlenexXml();
            // The returned string is only stored in xAssinatura, and nothing checks its content.
            string xAssinatura = xXml.AssinarXML(xXmlNota, xCertificado, xTagAssinatura, ref xXmlCertificado);
        }

        /// <summary>
        /// An NFe document in its namespace whose infNFe element carries the Id attribute and
        /// versao 4.00. It holds ide, emit, dest, two det items, total, transp, cobr, pag, infAdic
        /// and infRespTec. Its figures agree: item 1 is 50 × 19.90 = 995.00 and item 2 is 50 ×
        /// 58.50 = 2925.00, summing to the 3920.00 in vProd, vNF, vOrig and vPag. The five dup
        /// entries of 784.00 also total 3920.00, and the item vTotTrib values 305.96 + 899.44 give
        /// the 1205.40 total. Edit these together if the sample changes.
        /// </summary>
        private string xXmlNota = "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe35200112345678000195550010000000641123456789\" versao=\"4.00\"><ide><cUF>35</cUF><cNF>12345678</cNF><natOp>1 - VENDAS</natOp><mod>55</mod><serie>1</serie><nNF>64</nNF><dhEmi>2020-01-28T10:53:41-03:00</dhEmi><tpNF>1</tpNF><idDest>1</idDest><cMunFG>3550308</cMunFG><tpImp>1</tpImp><tpEmis>1</tpEmis><cDV>9</cDV><tpAmb>2</tpAmb><finNFe>1</finNFe><indFinal>0</indFinal><indPres>1</indPres><procEmi>0</procEmi><verProc>4.00</verProc></ide><emit><CNPJ>12345678000195</CNPJ><xNome>ZENLENEX TECNOLOGIA EM SOFTWARE LTDA</xNome><xFant>ZENLENEX TECNOLOGIA EM SOFTWARE LTDA</xFant><enderEmit><xLgr>RUA EXEMPLO</xLgr><nro>100</nro><xCpl>SALA  1</xCpl><xBairro>BAIRRO EXEMPLO</xBairro><cMun>3550308</cMun><xMun>SAO PAULO</xMun><UF>SP</UF><CEP>01000000</CEP><cPais>1058</cPais><xPais>Brasil</xPais><fone>1130000000</fone></enderEmit><IE>111111111111</IE><CRT>1</CRT></emit><dest><CPF>12345678909</CPF><xNome>NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL</xNome><enderDest><xLgr>Rua Exemplo B</xLgr><nro>200</nro><xCpl>casa 1</xCpl><xBairro>Bairro Exemplo B</xBairro><cMun>3550308</cMun><xMun>Sao Paulo</xMun><UF>SP</UF><CEP>01000001</CEP><cPais>1058</cPais><xPais>Brasil</xPais><fone>11900000001</fone></enderDest><indIEDest>9</indIEDest><email>destinatario@mail.example</email></dest><det nItem=\"1\"><prod><cProd>3404690101011</cProd><cEAN>3404690101011</cEAN><xProd>COREA 81 BONE DO BRASIL U</xProd><NCM>61091000</NCM><CEST>2803800</CEST><CFOP>5405</CFOP><uCom>UND</uCom><qCom>50.0000</qCom><vUnCom>19.9000000000</vUnCom><vProd>995.00</vProd><cEANTrib>3404690101011</cEANTrib><uTrib>UND</uTrib><qTrib>50.0000</qTrib><vUnTrib>19.9000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>305.96</vTotTrib><ICMS><ICMSSN202><orig>0</orig><CSOSN>202</CSOSN><modBCST>4</modBCST><vBCST>995.00</vBCST><pICMSST>0.0000</pICMSST><vICMSST>0.00</vICMSST></ICMSSN202></ICMS><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISOutr><CST>49</CST><vBC>0.00</vBC><pPIS>0.0000</pPIS><vPIS>0.00</vPIS></PISOutr></PIS><COFINS><COFINSOutr><CST>49</CST><vBC>0.00</vBC><pCOFINS>0.0000</pCOFINS><vCOFINS>0.00</vCOFINS></COFINSOutr></COFINS></imposto><infAdProd>Origem: Pedido de Venda nro. 2 - serie 199</infAdProd></det><det nItem=\"2\"><prod><cProd>3528310101011</cProd><cEAN>3528310101011</cEAN><xProd>CATIVA LV C20503 BLUSA REG DIAGONAL EP/EG EP</xProd><NCM>61046900</NCM><CEST>2803800</CEST><CFOP>5405</CFOP><uCom>UND</uCom><qCom>50.0000</qCom><vUnCom>58.5000000000</vUnCom><vProd>2925.00</vProd><cEANTrib>3528310101011</cEANTrib><uTrib>UND</uTrib><qTrib>50.0000</qTrib><vUnTrib>58.5000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>899.44</vTotTrib><ICMS><ICMSSN202><orig>0</orig><CSOSN>202</CSOSN><modBCST>4</modBCST><vBCST>2925.00</vBCST><pICMSST>0.0000</pICMSST><vICMSST>0.00</vICMSST></ICMSSN202></ICMS><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISOutr><CST>49</CST><vBC>0.00</vBC><pPIS>0.0000</pPIS><vPIS>0.00</vPIS></PISOutr></PIS><COFINS><COFINSOutr><CST>49</CST><vBC>0.00</vBC><pCOFINS>0.0000</pCOFINS><vCOFINS>0.00</vCOFINS></COFINSOutr></COFINS></imposto><infAdProd>Origem: Pedido de Venda nro. 2 - serie 199</infAdProd></det><total><ICMSTot><vBC>0.00</vBC><vICMS>0.00</vICMS><vICMSDeson>0.00</vICMSDeson><vFCP>0.00</vFCP><vBCST>3920.00</vBCST><vST>0.00</vST><vFCPST>0.00</vFCPST><vFCPSTRet>0.00</vFCPSTRet><vProd>3920.00</vProd><vFrete>0.00</vFrete><vSeg>0.00</vSeg><vDesc>0.00</vDesc><vII>0.00</vII><vIPI>0.00</vIPI><vIPIDevol>0.00</vIPIDevol><vPIS>0.00</vPIS><vCOFINS>0.00</vCOFINS><vOutro>0.00</vOutro><vNF>3920.00</vNF><vTotTrib>1205.40</vTotTrib></ICMSTot></total><transp><modFrete>0</modFrete><transporta><CNPJ>99999999000191</CNPJ><xNome>CONSUMIDOR</xNome><IE>ISENTO</IE><xEnder>Avenida Exemplo, 300</xEnder><xMun>São Paulo</xMun><UF>SP</UF></transporta></transp><cobr><fat><nFat>64</nFat><vOrig>3920.00</vOrig><vDesc>0.00</vDesc><vLiq>3920.00</vLiq></fat><dup><nDup>001</nDup><dVenc>2019-03-01</dVenc><vDup>784.00</vDup></dup><dup><nDup>002</nDup><dVenc>2019-03-16</dVenc><vDup>784.00</vDup></dup><dup><nDup>003</nDup><dVenc>2019-03-31</dVenc><vDup>784.00</vDup></dup><dup><nDup>004</nDup><dVenc>2019-04-15</dVenc><vDup>784.00</vDup></dup><dup><nDup>005</nDup><dVenc>2019-04-30</dVenc><vDup>784.00</vDup></dup></cobr><pag><detPag><indPag>0</indPag><tPag>02</tPag><vPag>3920.00</vPag></detPag></pag><infAdic><infCpl>- Faturado (Pedido de Venda) Nro 2</infCpl></infAdic><infRespTec><CNPJ>12345678000195</CNPJ><xContato>ZENLENEX</xContato><email>suporte@mail.example</email><fone>1130000000</fone></infRespTec></infNFe></NFe>";
        /// <summary>
        /// Pipe-joined string: an address to a .pfx file, then a second part after the pipe, the
        /// same shape used in the first theory of TesteCertificado.
        /// </summary>
        private string xCertificado = "https://storage.example/certificados/empresa/12345678000195.pfx|SENHA_CERTIFICADO";
        /// <summary>
        /// Matches the name of the infNFe element in xXmlNota, the element that carries the Id
        /// attribute.
        /// </summary>
        private string xTagAssinatura = "infNFe";
    }
}
