using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace belmedex
{
    public class OutputImage
    {
        public CellImage pikofoutputimage; 
        public int X; //координата Х в матрице
        public int Y; //координата Y в матрице
        public int numberOfPiks2x3; //колличество совпавших пикселей в горизонтальном 2х3 развороте
        public int numberOfPiks3x2; //в вертикальном 3х2 развороте
        public int numberOfPiks; //общее количество совпавших пикселей
        public int type; //тип: 1 - горизонтальный, 2 - вертикальный
        public int selected; //выбиралось фото для вывода (с учетом максимального колличества повторов)
        public int raznost; //для сортировки фоток по убыванию/возрастанию
        public int NumberOfGoodImage; //номер фотки в хорошей таблице
        public int fullmiddleR;
        public int fullmiddleG;
        public int fullmiddleB;
        public string fullname; //полное имя фотки, в том числе и путь!
        public int width;
        public int height;
        public Bitmap dataForZoomView;
        public int id; //меняем для повторяемости 
        public double dec_min; //деленное на количество пикселей

        public OutputImage()
        {
            X = 0;
            Y = 0;
            numberOfPiks2x3 = 0;
            numberOfPiks3x2 = 0;
            numberOfPiks = 0;
            type = 0;
            selected = 0;
            raznost = 0;
            NumberOfGoodImage = 0;
            fullmiddleR = 0; 
            fullmiddleG = 0;  
            fullmiddleB=0;
            fullname = "";
            width=0;
            height = 0;
            id = 0;
            dec_min = 0;
        }
        /// <summary>
        /// Only fullname is set; every other field keeps its type default (0 or null).
        /// </summary>
        public OutputImage(string name)
        {
            fullname = name;
        }
        public void PutData(int delitel)
        {


            // pikofoutputimage must be assigned before calling, or this line throws.
            Bitmap bmp = pikofoutputimage.GetBitmapWithTrans();

            // Integer division gives the preview size. For example, 1000x600 with delitel 4 gives
            // 250x150. delitel must not be zero.
            int previewWidth = bmp.Width / delitel;
            int previewHeight = bmp.Height / delitel;
            // Disposes the previous preview before replacing it, so repeated calls do not keep old
            // bitmaps alive.
            if (dataForZoomView != null)
                dataForZoomView.Dispose();

            // Used when the image is smaller than delitel. For example, delitel 4 gives 50. A
            // delitel over 200 still gives zero, which Bitmap rejects.
            if (previewWidth <= 0)
                previewWidth = 200 / delitel;
            if (previewHeight <= 0)
                previewHeight = 200 / delitel;
            dataForZoomView = new Bitmap(previewWidth, previewHeight);

            Graphics g2 = Graphics.FromImage(dataForZoomView);
            // High-quality settings keep the downscaled preview smooth when zooming.
            g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g2.SmoothingMode = SmoothingMode.HighQuality;
            g2.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g2.CompositingQuality = CompositingQuality.HighQuality;
            //Рисуем
            g2.DrawImage(bmp, 0, 0, previewWidth, previewHeight);
            g2.Dispose();

        }
    }
}
