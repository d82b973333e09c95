using System.Linq;
using System.Resources;
using JalviVan.Fit.Code.Models;
using Xunit;

namespace JalviVan.Fit.Tests
{
    public class ImagensTests
    {
        /// <summary>
        /// The screens load their images by pack URI (pack://application:,,,/Images/Certo.png,
        /// /JalviVan.Fit;component/Assets/...), which WPF reads from the program's "JalviVan.Fit.g" resources under the
        /// lower-cased path; an image missing there throws where the screen loads it.
        /// </summary>
        [Fact]
        public void Every_image_the_screens_load_is_a_resource_of_the_program()
        {
            string[] caminhos = ("Images/Mini/editar_32 Images/Mini/sucesso_32 Images/Mini/ativo_32 Images/Mini/inativo_32 "
                + "Images/Adicionar Images/Anexar Images/Avancar Images/Busca Images/Certo Images/CheckCheio Images/CheckVazio "
                + "Images/Comanda Images/Deletar Images/Devolver Images/Editar Images/Emissao Images/Entrega Images/Impressora "
                + "Images/mesa_tkd Images/payFace Images/PinPadGryncash Images/PinPadHelp Images/Plus Images/Processo "
                + "Images/Proximo Images/Restaurante Images/restaurante_tkd Images/SemImagem Images/SemPermissao "
                + "Images/Subtracao Images/Voltar Images/Zenlenex Images/Zenlenex_Padrao "
                + "Assets/caixa-open-64 Assets/desselecionar_qtde_produto-64 "
                + "Assets/filtrar_produto-64 Assets/imprimir-32 Assets/lapis-64 Assets/select_all(2)-64 Assets/select_all-32 "
                + "Assets/x-128 Tef/Assets/consultar").Split(' ');
            ResourceManager recursos = new ResourceManager("JalviVan.Fit.g", typeof(AtalhoTeclado).Assembly);
            Assert.Empty(caminhos.Where(x => recursos.GetStream((x + ".png").ToLowerInvariant()) == null));
        }
    }
}
