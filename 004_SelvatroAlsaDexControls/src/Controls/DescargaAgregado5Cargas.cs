using System.Drawing;

namespace Selvatro.AlsaDex.Controls.Controls
{
    /// <summary>
    /// Controle de descarga de agregado 5 cargas
    /// </summary>
    public partial class DescargaAgregado5Cargas : DescargaAgregadosBase
    {
        #region --Constructors--
        /// <summary>
        /// Construtor da classe DescargaAgregado5Cargas
        /// </summary>
        public DescargaAgregado5Cargas()
        {
            // InitializeComponent must run first: RefineComponents inserts images into imgBase,
            // which does not exist until the designer code creates it.
            InitializeComponent();
            RefineComponents();
        }
        #endregion

        #region --Refine da Form--
        /// <summary>
        /// Coloca o que for necessário na tela 
        /// </summary>
        protected override void RefineComponents()
        {
            //Trata as imagens para o componente imgBase
            Image imagem = Image.FromFile(@"Imagens\Descargas\balanca5cargas.png");
            // Slot 0 holds the normal scale image and slot 1 the error image; the order of these
            // indices must be kept.
            imgBase.ImageInsert(0, imagem, "Descarga de agregados");
            imagem = Image.FromFile(@"Imagens\Descargas\balanca_erro.png");
            imgBase.ImageInsert(1, imagem, "Descarga de agregados em erro");
            // Called after both images are inserted, so the base refinement sees them.
            base.RefineComponents();
        }
        #endregion
    }
}
