using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using CorneaAnalysisModul;
using Xunit;
using Xunit.Abstractions;

public class CorneaScratch
{
    private readonly ITestOutputHelper o;
    public CorneaScratch(ITestOutputHelper o) { this.o = o; }

    static Bitmap draw(bool darkCells, int w, int h, int r, int border)
    {
        Bitmap bmp = new Bitmap(w + 70, h + 40);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            g.FillRectangle(new SolidBrush(darkCells ? Color.FromArgb(235, 235, 235) : Color.FromArgb(220, 220, 220)), 0, 0, w, h);
            double dx = r * Math.Sqrt(3);
            for (int row = -1; row * 1.5 * r < h + r; row++)
                for (int col = -1; col * dx < w + r; col++)
                {
                    double cx = col * dx + (row % 2 != 0 ? dx / 2 : 0), cy = row * 1.5 * r;
                    PointF[] pts = new PointF[6];
                    for (int k = 0; k < 6; k++) { double a = Math.PI / 3 * k + Math.PI / 6; pts[k] = new PointF((float)(cx + (r - border / 2.0) * Math.Cos(a)), (float)(cy + (r - border / 2.0) * Math.Sin(a))); }
                    if (darkCells) g.FillPolygon(new SolidBrush(Color.FromArgb(60, 60, 60)), pts);
                    else g.DrawPolygon(new Pen(Color.FromArgb(40, 40, 40), border), pts);
                }
            g.FillRectangle(Brushes.White, w, 0, 70, h + 40);
            g.FillRectangle(Brushes.White, 0, h, w + 70, 40);
        }
        return bmp;
    }

    [Theory]
    [InlineData(true, 14, 4)]
    [InlineData(false, 14, 3)]
    [InlineData(false, 16, 10)]
    public void detect(bool dark, int r, int border)
    {
        Bitmap bmp = draw(dark, 160, 120, r, border);
        bmp.Save("/tmp/c/in_" + dark + r + border + ".png");
        var sw = Stopwatch.StartNew();
        var res = new CellDetection("u", null, bmp, 160, 20, 1, 5, 1.0, 70, 40, 100, 300, "50", "T1").getAnalysisResult();
        o.WriteLine($"{sw.ElapsedMilliseconds} ms detected {res.cellsDetected} selected {res.cellsSelected} q{res.quadrNr} p{res.pentNr} h{res.hexNr} s{res.heptNr} o{res.otherNr} f{res.cellfreeNr} density {res.density}");
        res.originalDetectionImage.Save("/tmp/c/det_" + dark + r + border + ".png");
        res.originalSelectionImage.Save("/tmp/c/sel_" + dark + r + border + ".png");
    }
}
