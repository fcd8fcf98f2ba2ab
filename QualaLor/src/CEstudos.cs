/*
 * Builds synthetic labelled voxel phantoms and per-slice source lists from existing CFantoma
 * volumes, showing progress in a form's caption. FantomasSinteticos reads a fixed-width text file
 * of labelled points into a volume shaped like a reference phantom. It turns that volume into
 * energy, weighted-dose and per-label mean images and writes each as an XY volume plus two
 * reoriented copies. The two Radioiodoterapia methods share one pipeline: mask a labelled image
 * down to six source labels, mirror the posterior image and average it with the anterior one, then
 * write each source's cumulative intensity share and bounding coordinates for every slice to a
 * text list. The IdsFantoma overloads collect the distinct values of a bitmap or volume for the
 * list step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.IO;

namespace QualaLor
{
	/// <summary>
	/// Holds only static routines; the constructor keeps no state.
	/// </summary>
	public class CEstudos
	{
		public CEstudos()
		{
		}

		/// <summary>
		/// The stages run in a fixed order that the outputs depend on. The energy volume is built
		/// and saved first, then its bytes are overwritten in place to become the dose volume and
		/// then the mean volume, so each stage reads the previous stage's values. fanE supplies the
		/// size, the body mask and the labels used for weighting and averaging. Cancelling the save
		/// dialog returns before any file is written.
		/// </summary>
		public static void FantomasSinteticos( Form forma, int idFundo, CFantoma fanE, string nomeArquivo, ptreal3D ptr3dCLFInicial, ptreal3D ptr3dCLFFinal )
		{	
			// The first pass over the file only needs the largest value of the leading
			// five-character field, so the stream is closed and reopened for the placement pass.
			FileStream flArquivo = new FileStream( nomeArquivo, FileMode.Open, FileAccess.Read );
			StreamReader srArquivo = new StreamReader( flArquivo );
			
			forma.Text = "Obtendo a energia máxima...";
			string stlinha = srArquivo.ReadLine();
			int id, idmax = 0;
			int intMino = 50, intMaxo = 200;
			
			while( stlinha != null )
			{
				// Each line is fixed-width: characters 0-4 hold the ID, 5-8 x, 9-12 y and 13-16 z.
				// Convert.ToInt32 accepts space padding, but Substring throws on a shorter line,
				// such as a trailing blank one.
				id = Convert.ToInt32( stlinha.Substring( 0, 5 ) );
				idmax = Math.Max( idmax, id );
				stlinha = srArquivo.ReadLine();
			}
			srArquivo.Close();
			flArquivo.Close();
			
			flArquivo = new FileStream( nomeArquivo, FileMode.Open, FileAccess.Read );
			srArquivo = new StreamReader( flArquivo );
			// fanoXY takes fanE's size, so the later loops can index fanE, fanoXY and the dose
			// array with the same linear offset.
			CFantoma fanoXY = new CFantoma( fanE.Size );
			
			forma.Text = "Construindo o fantoma sintético transversal (XY)...";
			stlinha = srArquivo.ReadLine();
			int intII, intJJ, intx, inty, intz;
			uint uivoxelfan;
			
			while( stlinha != null )
			{
				id  = Convert.ToInt32( stlinha.Substring(  0, 5 ) );
				intx = Convert.ToInt32( stlinha.Substring(  5, 4 ) );
				inty = Convert.ToInt32( stlinha.Substring(  9, 4 ) );
				intz = Convert.ToInt32( stlinha.Substring( 13, 4 ) );
				// Maps the ID linearly into 50..200 with integer arithmetic. With idmax 1000, ID
				// 500 gives 150*500/1000+50 = 125, ID 0 gives 50 and ID idmax gives 200.
				intII = ( intMaxo - intMino ) * id / idmax + intMino;

				// The bounds are inclusive at both ends, so the box spans Final-Inicial+1 voxels
				// per axis. Points outside it are dropped, not clamped.
				if( ( intx >= ptr3dCLFInicial.X && intx <= ptr3dCLFFinal.X ) &&
					( inty >= ptr3dCLFInicial.Y && inty <= ptr3dCLFFinal.Y ) &&
					( intz >= ptr3dCLFInicial.Z && intz <= ptr3dCLFFinal.Z ) )
				{
					// Offsets from the box origin are passed as slice, row, column (z, y, x), the
					// order VoxelAtual takes elsewhere. The box has to fit inside fanE's size for
					// the offset to land inside Buf1D.
					uivoxelfan = fanoXY.VoxelAtual( (uint) (intz - ptr3dCLFInicial.Z), (uint) (inty - ptr3dCLFInicial.Y), (uint) (intx - ptr3dCLFInicial.X) );
					// The first point written to a voxel wins and later points at the same
					// position are ignored, so file order decides overlaps.
					if( fanoXY.Buf1D[uivoxelfan] == 0 )
						fanoXY.Buf1D[uivoxelfan] = (byte) intII;
				}

				stlinha = srArquivo.ReadLine();
			}
			srArquivo.Close();
			flArquivo.Close();		
			
			// Values equal to idFundo are moved off it, so that after the mask step below idFundo
			// marks only background. 0 becomes 1 and 255 becomes 254, since the other step would
			// leave the byte range. Any other value steps randomly by one: with idFundo 125, a
			// voxel of 125 becomes 124 or 126.
			for( uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++ )
				if(	fanoXY.Buf1D[uivoxelfan] == idFundo )
				{
					if( idFundo == 0 )
						fanoXY.Buf1D[uivoxelfan] = 1;
					else if( idFundo == 255 )
						fanoXY.Buf1D[uivoxelfan] = 254;
					else
					{
						if( CGNA.ranu() < 0.5 )
							fanoXY.Buf1D[uivoxelfan]--;
						else
							fanoXY.Buf1D[uivoxelfan]++;
					}
				}
			
			// Every voxel outside fanE's body (label 0) is forced to idFundo, overwriting any
			// point placed there. This runs after the nudge, so background is set last.
			for( uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++ )
				if( fanE.Buf1D[uivoxelfan] == 0 )
					fanoXY.Buf1D[uivoxelfan] = (byte) idFundo;
			
			// Weight table pairing a fanE label (X) with an integer multiplier (Y) for the dose
			// stage. A label missing from the table gets dose 0, and because the search breaks on
			// the first match, only the first entry for a label would count.
			int nLists = 124;
			Point[] ptList = new Point[ nLists ];
			ptList[0].X = 1 ;  ptList[0].Y =  3 ;		ptList[1].X =  2 ;  ptList[1].Y =  1 ;		ptList[2].X =  4 ;  ptList[2].Y =  1 ;		ptList[3].X =  5 ;  ptList[3].Y =  1 ;
			ptList[4].X = 6 ;  ptList[4].Y =  2 ;		ptList[5].X =  7 ;  ptList[5].Y =  2 ;		ptList[6].X =  8 ;  ptList[6].Y =  1 ;		ptList[7].X =  9 ;  ptList[7].Y =  2 ;
			ptList[8].X = 10;  ptList[8].Y = 25 ;		ptList[9].X = 12 ;  ptList[9].Y =  2 ;		ptList[10].X= 13 ;  ptList[10].Y= 11 ;		ptList[11].X= 14 ;  ptList[11].Y=  2 ;
			ptList[12].X= 15;  ptList[12].Y=  2 ;		ptList[13].X= 16 ;  ptList[13].Y=  2 ;		ptList[14].X= 17 ;  ptList[14].Y=  1 ;		ptList[15].X= 18 ;  ptList[15].Y=  1 ;
			ptList[16].X= 19;  ptList[16].Y=  1 ;		ptList[17].X= 20 ;  ptList[17].Y=  1 ;		ptList[18].X= 21 ;  ptList[18].Y=  1 ;		ptList[19].X= 22 ;  ptList[19].Y=  1 ;
			ptList[20].X= 24;  ptList[20].Y=  1 ;		ptList[21].X= 26 ;  ptList[21].Y= 11 ;		ptList[22].X= 27 ;  ptList[22].Y=  2 ;		ptList[23].X= 28 ;  ptList[23].Y= 11 ;
			ptList[24].X= 29;  ptList[24].Y=  1 ;		ptList[25].X= 30 ;  ptList[25].Y=  1 ;		ptList[26].X= 32 ;  ptList[26].Y=  1 ;		ptList[27].X= 34 ;  ptList[27].Y=  1 ;
			ptList[28].X= 36;  ptList[28].Y=  1 ;		ptList[29].X= 38 ;  ptList[29].Y=  1 ;		ptList[30].X= 39 ;  ptList[30].Y=  1 ;		ptList[31].X= 40 ;  ptList[31].Y= 41 ;
			ptList[32].X= 41;  ptList[32].Y=  1 ;		ptList[33].X= 42 ;  ptList[33].Y=  1 ;		ptList[34].X= 43 ;  ptList[34].Y=  1 ;		ptList[35].X= 46 ;  ptList[35].Y=  1 ;
			ptList[36].X= 48;  ptList[36].Y=  1 ;		ptList[37].X= 49 ;  ptList[37].Y=  1 ;		ptList[38].X= 50 ;  ptList[38].Y=  1 ;		ptList[39].X= 55 ;  ptList[39].Y=  1 ;
			ptList[40].X=89;   ptList[40].Y=  1 ;		ptList[41].X= 91 ;  ptList[41].Y= 25 ;		ptList[42].X= 93 ;  ptList[42].Y=  2 ;		ptList[43].X= 95 ;  ptList[43].Y= 25 ;
			ptList[44].X= 97;  ptList[44].Y= 11 ;		ptList[45].X= 98 ;  ptList[45].Y=  1 ;		ptList[46].X= 99 ;  ptList[46].Y=  1 ;		ptList[47].X=100 ;  ptList[47].Y=  1 ;
			ptList[48].X=101;  ptList[48].Y=  1 ;		ptList[49].X=102 ;  ptList[49].Y=  1 ;		ptList[50].X=103 ;  ptList[50].Y=  1 ;		ptList[51].X=104 ;  ptList[51].Y=  1 ;
			ptList[52].X=105;  ptList[52].Y=  1 ;		ptList[53].X=106 ;  ptList[53].Y=  1 ;		ptList[54].X=107 ;  ptList[54].Y=  1 ;		ptList[55].X=108 ;  ptList[55].Y=  1 ;
			ptList[56].X=109;  ptList[56].Y=  1 ;		ptList[57].X=110 ;  ptList[57].Y=  1 ;		ptList[58].X=111 ;  ptList[58].Y=  1 ;		ptList[59].X=112 ;  ptList[59].Y=  1 ;
			ptList[60].X=113;  ptList[60].Y=  1 ;		ptList[61].X=114 ;  ptList[61].Y=  1 ;		ptList[62].X=115 ;  ptList[62].Y=  1 ;		ptList[63].X=116 ;  ptList[63].Y=  1 ;
			ptList[64].X=117;  ptList[64].Y=  1 ;		ptList[65].X=118 ;  ptList[65].Y=  1 ;		ptList[66].X=119 ;  ptList[66].Y=  1 ;		ptList[67].X=120 ;  ptList[67].Y=  1 ;
			ptList[68].X=121;  ptList[68].Y=  1 ;		ptList[69].X=122 ;  ptList[69].Y=  1 ;		ptList[70].X=123 ;  ptList[70].Y=  1 ;		ptList[71].X=124 ;  ptList[71].Y=  1 ;
			ptList[72].X=125;  ptList[72].Y=  1 ;		ptList[73].X=126 ;  ptList[73].Y=  1 ;		ptList[74].X=127 ;  ptList[74].Y=  1 ;		ptList[75].X=128 ;  ptList[75].Y=  1 ;
			ptList[76].X=131;  ptList[76].Y= 25 ;		ptList[77].X=132 ;  ptList[77].Y= 25 ;		ptList[78].X=133 ;  ptList[78].Y= 25 ;		ptList[79].X=134 ;  ptList[79].Y= 25 ;
			ptList[80].X=135;  ptList[80].Y= 25 ;		ptList[81].X=136 ;  ptList[81].Y= 25 ;		ptList[82].X=137 ;  ptList[82].Y= 25 ;		ptList[83].X=138 ;  ptList[83].Y= 25 ;
			ptList[84].X=139;  ptList[84].Y= 25 ;		ptList[85].X=140 ;  ptList[85].Y= 25 ;		ptList[86].X=141 ;  ptList[86].Y= 25 ;		ptList[87].X=142 ;  ptList[87].Y= 25 ;
			ptList[88].X=143;  ptList[88].Y= 25 ;		ptList[89].X=144 ;  ptList[89].Y= 25 ;		ptList[90].X=145 ;  ptList[90].Y= 25 ;		ptList[91].X=146 ;  ptList[91].Y= 25 ;
			ptList[92].X=147;  ptList[92].Y= 25 ;		ptList[93].X=148 ;  ptList[93].Y= 25 ;		ptList[94].X=149 ;  ptList[94].Y= 25 ;		ptList[95].X=150 ;  ptList[95].Y= 25 ;
			ptList[96].X=151;  ptList[96].Y= 25 ;		ptList[97].X=152 ;  ptList[97].Y= 25 ;		ptList[98].X=153 ;  ptList[98].Y= 25 ;		ptList[99].X=154 ;  ptList[99].Y= 25 ;
			ptList[100].X=155; ptList[100].Y=25 ;		ptList[101].X=156 ; ptList[101].Y=25 ;		ptList[102].X=157 ; ptList[102].Y=25 ;		ptList[103].X=161 ; ptList[103].Y= 1 ;
			ptList[104].X=162; ptList[104].Y= 1 ;		ptList[105].X=163 ; ptList[105].Y= 1 ;		ptList[106].X=164 ; ptList[106].Y= 1 ;		ptList[107].X=165 ; ptList[107].Y= 1 ;
			ptList[108].X=166; ptList[108].Y= 1 ;		ptList[109].X=167 ; ptList[109].Y= 1 ;		ptList[110].X=168 ; ptList[110].Y= 1 ;		ptList[111].X=170 ; ptList[111].Y= 1 ;
			ptList[112].X=171; ptList[112].Y= 1 ;		ptList[113].X=172 ; ptList[113].Y= 1 ;		ptList[114].X=173 ; ptList[114].Y= 1 ;		ptList[115].X=174 ; ptList[115].Y= 1 ;
			ptList[116].X=175; ptList[116].Y= 1 ;		ptList[117].X=176 ; ptList[117].Y= 1 ;		ptList[118].X=177 ; ptList[118].Y= 1 ;		ptList[119].X=180 ; ptList[119].Y= 1 ;
			ptList[120].X=182; ptList[120].Y= 1 ;		ptList[121].X=184 ; ptList[121].Y= 1 ;		ptList[122].X=186 ; ptList[122].Y= 1 ;		ptList[123].X=200 ; ptList[123].Y= 1 ;

			// The chosen file name only supplies a base path and an extension. Nine files are
			// derived from it by inserting _energia, _dose or _media and then _xy, _yz or _xz
			// before the extension.
			SaveFileDialog sfdDados = new SaveFileDialog();
			sfdDados.DefaultExt = ".sgi";
			sfdDados.Filter = "Arquivos de Imagem (*.sgi) | *.sgi | Todos os Arquivos (*.*) | *.sgi";
			// FilterIndex is one-based, so 2 selects the second pair in Filter.
			sfdDados.FilterIndex = 2;
			sfdDados.Title = "Salvar Pilhas RAW e SGI Como...";
			MessageBox.Show("Digite um nome BASE para os 9 arquivos SGI de saída...");
			string[] stresult = null;

			if( sfdDados.ShowDialog() == DialogResult.OK )
			{
				// Splits the chosen name into the path without its extension and the extension
				// without its dot. For out.sgi, the XY energy volume is saved as
				// out_energia_xy.sgi.
				stresult = new string[] { Path.ChangeExtension( sfdDados.FileName, null ), Path.GetExtension( sfdDados.FileName ).TrimStart( '.' ) };
				fanoXY.Nome = stresult[0] + "_energia_xy." + stresult[1];
				CFantoma.WriteRAWSGI( fanoXY );
			}
			else return;
							
			forma.Text = "Construindo o fantoma sintético sagital (YZ) baseado em ENERGIA...";
			// The YZ and XZ volumes take fanoXY's dimensions in permuted order and are filled by
			// CGerais.Converte with modes 1 and 2. They are created once and refilled for the dose
			// and mean stages, so they must stay sized for fanoXY.
			sizeint3D intszizetmp = new sizeint3D( fanoXY.Linhas, fanoXY.Fatias, fanoXY.Colunas );
			CFantoma fanoYZ = new CFantoma( intszizetmp );
			CGerais.Converte( 1, fanoXY, fanoYZ );
			fanoYZ.Nome = fanoXY.Nome.Replace( "_xy", "_yz" );
			CFantoma.WriteRAWSGI( fanoYZ );
			
			forma.Text = "Construindo o fantoma sintético coronal (XZ)...";
			intszizetmp = new sizeint3D( fanoXY.Colunas, fanoXY.Fatias, fanoXY.Linhas );
			CFantoma fanoXZ = new CFantoma(  intszizetmp );
			CGerais.Converte( 2, fanoXY, fanoXZ );
			fanoXZ.Nome = fanoXY.Nome.Replace( "_xy", "_xz" );
			CFantoma.WriteRAWSGI( fanoXZ );
			
			forma.Text = "Construindo os fantomas sintéticos com base na DOSE (ICRP 60)...";
			// Dose per voxel is the table weight for its fanE label times the energy byte, and
			// intMax records the largest product for normalisation. The array is sized from fanE
			// while the loops run to fanoXY.NVoxels; these are equal because fanoXY was created
			// with fanE's size.
			int[] intaDosPon = new int[ fanE.NVoxels ];
			int intMax = 0;

			for( uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++)
			{
				intaDosPon[uivoxelfan] = 0;
				for (intII = 0; intII < nLists; intII++)
					if( fanE.Buf1D[uivoxelfan] == ptList[intII].X )
					{
						// A label with weight 25 and energy 200 gives 5000; one with weight 1 and
						// energy 100 gives 100.
						intaDosPon[uivoxelfan] = ptList[intII].Y * fanoXY.Buf1D[uivoxelfan];
						break;
					}
				intMax = Math.Max( intMax, intaDosPon[uivoxelfan] );
			}
			// Rescales dose to 0..255 relative to the largest dose and leaves background voxels at
			// idFundo. With intMax 5000, the two examples above become 255 and 255*100/5000 = 5.
			// Integer division truncates, and a label outside the weight table stays 0.
			for( uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++ )
				if( fanoXY.Buf1D[uivoxelfan] != idFundo )
					fanoXY.Buf1D[uivoxelfan] = (byte) ( 255 * intaDosPon[uivoxelfan] / intMax );

			intaDosPon = null;
			// Renaming turns ..._energia_xy.sgi into ..._dose_xy.sgi. The YZ and XZ names are
			// derived from this new name, so all three stay in step.
			fanoXY.Nome = fanoXY.Nome.Replace( "energia", "dose" );
			CFantoma.WriteRAWSGI( fanoXY );
			// The existing YZ and XZ volumes are refilled from the dose values, replacing the
			// energy data already written to disk.
			CGerais.Converte( 1, fanoXY, fanoYZ );
			fanoYZ.Nome = fanoXY.Nome.Replace( "_xy", "_yz" );
			CFantoma.WriteRAWSGI( fanoYZ );
			CGerais.Converte( 2, fanoXY, fanoXZ );
			fanoXZ.Nome = fanoXY.Nome.Replace( "_xy", "_xz" );
			CFantoma.WriteRAWSGI( fanoXZ );
			
			forma.Text = "Construindo os fantomas sintéticos com base na dose MÉDIA (ICRP 60)...";
			// Each ContaVoxels entry is used with X as a fanE label and Y as the divisor for that
			// label's average. Labels are matched by linear search that stops at the first hit.
			Point[] ptVoxelsList = CFantoma.ContaVoxels( false, fanE );
			int[] intaDose = new int[ ptVoxelsList.Length ];
			
			// Sums the dose bytes of each label into intaDose. Each addend is at most 255, so an
			// int total holds over eight million voxels per label.
			for( uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++ )
			{
				for (intJJ = 0; intJJ < intaDose.Length; intJJ++)
					if( fanE.Buf1D[uivoxelfan] == ptVoxelsList[intJJ].X )
					{
						intaDose[intJJ] += fanoXY.Buf1D[uivoxelfan];
						break;
					}
			}

			// Integer mean per label, truncated: values 10, 20, 30 and 41 with Y = 4 give 101/4 =
			// 25. A Y of 0 throws DivideByZeroException.
			for (intJJ = 0; intJJ < intaDose.Length; intJJ++)
				intaDose[intJJ] /= ptVoxelsList[intJJ].Y;
			
			// Every voxel whose label is listed is replaced by that label's mean. Voxels whose
			// label is not listed keep their dose value.
			for (uivoxelfan = 0; uivoxelfan < fanoXY.NVoxels; uivoxelfan++)
			{
				for (intJJ=0; intJJ<intaDose.Length; intJJ++)
					if( fanE.Buf1D[uivoxelfan] == ptVoxelsList[intJJ].X )
					{
						fanoXY.Buf1D[uivoxelfan] = (byte) intaDose[intJJ];
						break;
					}
			}
			
			intaDose = null;
			ptVoxelsList = null;
			// dose becomes media in the names, giving the last three of the nine files.
			fanoXY.Nome = fanoXY.Nome.Replace( "dose", "media" );
			CFantoma.WriteRAWSGI( fanoXY );
			CGerais.Converte( 1, fanoXY, fanoYZ );
			fanoYZ.Nome = fanoXY.Nome.Replace( "_xy", "_yz" );
			CFantoma.WriteRAWSGI( fanoYZ );
			// The release order matters: fanoYZ goes after its final write, while fanoXY has to
			// survive until Converte has built the last XZ volume from it.
			fanoYZ.Dispose();
			CGerais.Converte( 2, fanoXY, fanoXZ );
			fanoXZ.Nome = fanoXY.Nome.Replace( "_xy", "_xz" );
			CFantoma.WriteRAWSGI( fanoXZ );
			fanoXY.Dispose();
			fanoXZ.Dispose();
		}

		/// <summary>
		/// Writes each pixel value from 1 to 255 that occurs in bmp into vti, in ascending order
		/// from vti[0]. Value 0 is never reported, and entries past the last value found keep their
		/// contents. CGerais.Converte must return 0..255 or the histogram index throws, and vti
		/// needs room for every distinct nonzero value.
		/// </summary>
		public static void IdsFantoma( Bitmap bmp, int[] vti  )
		{
			int[] itivtemp = new int[ 256 ]; int ii = 0, jj;
			for( ii = 0; ii < bmp.Height; ii++ )
				for( jj = 0; jj < bmp.Width; jj++ )
				{
					int itipix = CGerais.Converte( bmp.GetPixel( jj, ii) );
					itivtemp[itipix]++;
				}
			ii = 0;
			for( jj=1; jj<256; jj++ )
			{
				if( itivtemp[jj] != 0 )
				{
					vti[ii] = jj;
					ii++;
				}
			}
		}
        
		/// <summary>
		/// Works like the Bitmap overload but over every voxel of fan. Unlike it, this one also
		/// reports 0, so a volume with any zero voxel gets 0 as its first entry; the byte values
		/// always fit the 256-slot histogram.
		/// </summary>
		public static void IdsFantoma( CFantoma fan, int[] vti  )
		{
			int[] itivtemp = new int[ 256 ]; int ii = 0, jj;
			for( ii = 0; ii < fan.NVoxels; ii++ )
				itivtemp[ (int) fan.Buf1D[ii] ]++;

			ii = 0;
			for( jj=0; jj<256; jj++ )
			{
				if( itivtemp[jj] != 0 )
				{
					vti[ii] = jj;
					ii++;
				}
			}
		}

		/// <summary>
		/// Expects fanE, fanAP, fanPA and fanAPFON to share one size, since offsets computed on one
		/// are applied to the others. Writes a source-only volume, a frontal outline image, the
		/// averaged volume and a text list with one block per slice giving each source's cumulative
		/// intensity fraction and its extent.
		/// </summary>
		public static void Radioiodoterapia( Form forma, CFantoma fanE, CFantoma fanAP, CFantoma fanPA, CFantoma fanAPFON )
		{
			// The six labels in id72ml10 select the sources. id202ml01 holds the values written as
			// the list ID, matched to a label by position.
			int nFontes = 6;
			int[] id72ml10 = { 72, 60, 90, 12, 63, 40 };
			int[] id202ml01 = { 202, 10, 9, 16 };
			// For each source, X holds the one-based start and Y the extent plus one along the row
			// (Y) direction, taken from CGerais.ptMinMaxID's box on fanE. These fill the yi and yf
			// columns of the list.
			Point[] y_axis = new Point[nFontes];


			// fanAPZeros keeps only those voxels of fanAPFON whose value is one of the six source
			// labels; no other voxel is touched. The loop bound comes from fanAP while fanAPFON is
			// indexed, so both must have the same voxel count.
			CFantoma fanAPZeros = new CFantoma( fanAP.Size );
			uint uivoxelfan;
			for(		uivoxelfan = 0;			uivoxelfan<fanAP.NVoxels;		uivoxelfan++ )
				for( uint uii = 0; uii < nFontes; uii++ )
					if( fanAPFON.Buf1D[uivoxelfan] == id72ml10[uii])
					{
						fanAPZeros.Buf1D[uivoxelfan] = fanAPFON.Buf1D[uivoxelfan];
						break;
					}
			// The last four characters of the name, such as .sgi, are replaced; a name shorter
			// than four characters makes Substring throw.
			fanAPZeros.Nome = fanAPFON.Nome.Substring( 0, fanAPFON.Nome.Length - 4 ) + "_Zeros.sgi";
			CFantoma.WriteRAWSGI( fanAPZeros );

			forma.Text = "Obtendo as coordenadas y das fontes...";
			paralelepipedo ptmm;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[0] );
			y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;

			// The first source's range is widened to also cover labels 87 and 92, keeping the
			// smallest start and the largest extent independently. Starts 10, 8 and 12 with
			// extents 20, 25 and 18 give X 9 and Y 26.
			ptmm = CGerais.ptMinMaxID( fanE, 87 );
			if( y_axis[0].X > ptmm.PTI3DLocalizacao.Y + 1 )
				y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			if( y_axis[0].Y < ptmm.SIZE3D.Linhas + 1 )
				y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, 92 );
			if( y_axis[0].X > ptmm.PTI3DLocalizacao.Y + 1 )
				y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			if( y_axis[0].Y < ptmm.SIZE3D.Linhas + 1 )
				y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;
			
			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[1] );
			y_axis[1].X = ptmm.PTI3DLocalizacao.Y + 1; 
			y_axis[1].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[2] );
			y_axis[2].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[2].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[3] );
			y_axis[3].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[3].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[4] );
			y_axis[4].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[4].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[5] );
			y_axis[5].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[5].Y = (int) ptmm.SIZE3D.Linhas + 1;

			// Mirrors the posterior image left to right so it lines up with the anterior view.
			// With 128 columns, column 0 takes column 127 and column 127 takes column 0.
			forma.Text = "Invertendo a imagem posterior...";
			CFantoma fanPAinv = new CFantoma( fanPA.Size );
			int intII, intJJ, intKK;
			for(		intII=0; intII<fanPA.Fatias;	intII++ )
				for( intJJ=0; intJJ<fanPA.Linhas;	intJJ++ )
					for( intKK=0; intKK<fanPA.Colunas; intKK++ )
					{
						uint uivoxelfanAmbos;
						uivoxelfan		= fanPA.VoxelAtual( intII, intJJ, intKK )	;
						uivoxelfanAmbos	= fanPA.VoxelAtual( intII, intJJ, (int) fanPA.Colunas - 1 - intKK )	;
						fanPAinv.Buf1D[uivoxelfan]   = fanPA.Buf1D[uivoxelfanAmbos]				;
					}

			forma.Text = "Calculando a imagem média e definindo o contorno...";
			CFantoma fanAPPAmedio = new CFantoma( fanAP.Size );
			for(		intII=0; intII<fanAPPAmedio.Fatias; intII++ )
				for( intJJ=0; intJJ<fanAPPAmedio.Linhas; intJJ++ )
					for( intKK=0; intKK<fanAPPAmedio.Colunas; intKK++ )
					{
						uivoxelfan = fanAP.VoxelAtual( intII, intJJ, intKK );
						// Truncating average of the two views: 3 and 4 give 3.5, stored as 3. The
						// sum is computed as a number before halving, so it never wraps as a byte.
						fanAPPAmedio.Buf1D[uivoxelfan] = (byte) ( ( fanAP.Buf1D[uivoxelfan] + fanPAinv.Buf1D[uivoxelfan] ) / 2.0 );
					}
			
			// Frontal outline: for each slice and column, the row scan stops at the first nonzero
			// fanE label and marks that (column, slice) pixel with RGB(1,1,1). Columns with no
			// tissue keep the new bitmap's default pixels.
			Bitmap bmpFrontal = new Bitmap( (int) fanE.Colunas, (int) fanE.Fatias );
			for( intII=0; intII<fanE.Fatias; intII++ )
				for( intKK=0; intKK<fanE.Colunas; intKK++ )
					for( intJJ=0; intJJ<fanE.Linhas; intJJ++ )
					{
						uivoxelfan = fanE.VoxelAtual( intII, intJJ, intKK );
						if( fanE.Buf1D[uivoxelfan] != 0 )
						{
							bmpFrontal.SetPixel( intKK, intII, Color.FromArgb( 1, 1, 1 ) );
							break;
						}
					}

			// Only the in-memory bitmap is used below, so the lossy JPEG encoding of this saved
			// copy does not affect the mask.
			string stSalvar = fanE.Nome.Substring( 0, fanE.Nome.Length - 4 ) + "Frontal.jpg";
			bmpFrontal.Save( stSalvar );
			int intK;
			// Clears an averaged-image voxel when the frontal pixel at (column, row) converts to
			// 0, the voxel is not a source, and the value is nonzero. Source voxels keep their
			// intensity even there.
			for(		intII=0; intII<fanAPFON.Fatias; intII++ )
				for( intJJ=0; intJJ<fanAPFON.Linhas; intJJ++ )
					for( intKK=0; intKK<fanAPFON.Colunas; intKK++ )
					{
						uivoxelfan = fanAPZeros.VoxelAtual	( intII, intJJ, intKK );
						intK = CGerais.Converte( bmpFrontal.GetPixel( intKK, intJJ ) );
						if( intK == 0 && fanAPZeros.Buf1D[uivoxelfan] == 0 && fanAPPAmedio.Buf1D[uivoxelfan] != 0 )
							fanAPPAmedio.Buf1D[uivoxelfan] = 0;
					}

			fanAPPAmedio.Nome = fanAP.Nome.Substring( 0, fanAP.Nome.Length - 4 ) + "_Medio.sgi";
			CFantoma.WriteRAWSGI( fanAPPAmedio );

			// ivSoma holds each slice's total averaged intensity over all its voxels after
			// masking. It is the denominator for the fractions written per source.
			forma.Text = "Obtendo a tonalidade total por imagem...";
			int[] ivSoma = new int[ fanAPZeros.Fatias ];
			for(		intII=0; intII<fanAPZeros.Fatias;	intII++ )
				for( intJJ=0; intJJ<fanAPZeros.Linhas;	intJJ++ )
					for( intKK=0; intKK<fanAPZeros.Colunas; intKK++ )
					{
						uivoxelfan = fanAPZeros.VoxelAtual( intII, intJJ, intKK ); 
						ivSoma[intII] += fanAPPAmedio.Buf1D[uivoxelfan];
					}

			forma.Text = "Imprimindo o arquivo FantomaList.dat...";
			// The list is written next to fanE, named as fanE's name without its last four
			// characters plus List.dat.
			stSalvar = fanE.Nome.Substring( 0, fanE.Nome.Length - 4 ) + "List.dat";
			FileStream fsLista = new FileStream( stSalvar, FileMode.Create, FileAccess.Write );
			StreamWriter swLista = new StreamWriter( fsLista );
			swLista.WriteLine( "Fontes Internas para Iodoterapia - DIP007" );
			swLista.WriteLine( "ID + Fração de Atv. + Coordenadas dos pontos: ID, FAtiv, xi, yi, zi, xf, yf, zf" );
			swLista.WriteLine();
			
			// One bitmap is reused for every slice: Converte redraws slice intII of fanAPZeros
			// into it. The code relies on its pixels converting back to the voxel labels, which
			// IdsFantoma and the per-pixel comparisons below read.
			Bitmap bmpFonte = new Bitmap( (int) fanAPZeros.Colunas, (int) fanAPZeros.Linhas );
			for(		intII=0; intII<fanAPZeros.Fatias; intII++ )
			{
				int[] ivListTmp = new int[ nFontes ];
				swLista.Write( string.Format( "Imagem:{0}", ( intII + 1 ).ToString() ) );
				CGerais.Converte( intII, fanAPZeros, bmpFonte );
				// fanAPZeros holds only the six source labels besides 0, and this overload skips
				// 0, so given that mapping at most six values fill ivListTmp. Unfilled slots stay
				// 0, which is how the count below finds the sources present.
				IdsFantoma( bmpFonte, ivListTmp );
				int ontemp = 0;

				for (intK=0; intK<nFontes; intK++)
					if( ivListTmp[intK] != 0 )
						ontemp++;

				int[] ivRef		= new int[ ontemp ]; 
				int[] ivValor	= new int[ ontemp ];
				int ontemp2	= 0;

				// Builds the slice's source list in id72ml10 order, not the ascending order
				// IdsFantoma returned, and pairs each present label with the id202ml01 value at
				// the same position.
				for (intK=0; intK<nFontes; intK++)
					for (intJJ=0; intJJ<nFontes; intJJ++)
						if ( ivListTmp[intJJ] != 0 && id72ml10[intK] == ivListTmp[intJJ]  )
						{
							ivValor[ontemp2]= id202ml01[intK];
							ivRef[ontemp2]	= id72ml10[intK];
							ontemp2++;
							break;
						}
				
				swLista.WriteLine( string.Format( "      No. de Fontes:{0,2}", ontemp.ToString() ) );
				// Sums the averaged intensity over the pixels of each present source in this
				// slice; the inner loop finds the source's slot by its label.
				double[] dfTotalPont = new double[ ontemp ];

				for(		intJJ=0; intJJ<fanAPZeros.Linhas;	intJJ++ )
					for( intKK=0; intKK<fanAPZeros.Colunas; intKK++ )
					{
						intK = CGerais.Converte( bmpFonte.GetPixel( intKK, intJJ ) );
						if( intK != 0 )
							for ( ontemp2=0; ontemp2<ontemp;  ontemp2++ )		
							{
								uivoxelfan = fanAPPAmedio.VoxelAtual( intII, intJJ, intKK );
								if (intK == ivRef[ontemp2] )
								{
									dfTotalPont[ontemp2]+= (double) ( fanAPPAmedio.Buf1D[uivoxelfan] );
									break;
								}
							}
					}
				
				// Each sum becomes a fraction of the slice total and then a running total:
				// fractions 0.2 and 0.3 become 0.2 and 0.5, rounded to six decimals. The division
				// is done in double, so a slice total of 0 yields infinity or NaN rather than an
				// exception.
				for( ontemp2=0; ontemp2<ontemp; ontemp2++ )
					dfTotalPont[ontemp2] /= ivSoma[intII];
				for( ontemp2=1; ontemp2<ontemp; ontemp2++ )
					dfTotalPont[ontemp2] += dfTotalPont[ontemp2-1];
				for( ontemp2=0; ontemp2<ontemp;  ontemp2++ )
					dfTotalPont[ontemp2] = Math.Round( dfTotalPont[ontemp2], 6 );
				string stTemp, stCoords;
				for( ontemp2=0; ontemp2<ontemp; ontemp2++ )
				{
					// Each row holds, in order: list ID, cumulative fraction, xi from the bitmap
					// box's column start, yi from y_axis, zi from the box's row start, Width+1, yf
					// from y_axis and Height+1. The field widths are 4, 10 and then 4 each.
					Rectangle rectT = CGerais.ptMinMaxID( bmpFonte, ivRef[ontemp2] );
					// The source's y range is found by its label's position in id72ml10, the same
					// index used to fill y_axis.
					Point ptcoord = y_axis[Array.IndexOf( id72ml10, ivRef[ontemp2] )];
					stSalvar = string.Format( "{0,4}{1,10}{2,4}", ivValor[ontemp2].ToString(), dfTotalPont[ontemp2].ToString(), ( rectT.X + 1 ).ToString() );
					stTemp = string.Format( "{0,4}{1,4}{2,4}", ptcoord.X.ToString(), ( rectT.Y + 1 ).ToString(), ( rectT.Width + 1 ).ToString() );
					stCoords = string.Format( "{0,4}{1,4}", ptcoord.Y.ToString(), ( rectT.Height + 1 ).ToString() );
					stSalvar = stSalvar + stTemp + stCoords;
					int intRedutor = 0;

					// ToString uses the current culture, so the fraction may carry a comma as its
					// decimal separator. Every other field is an integer, so the first comma in
					// the row can only be that separator, and it is turned into a dot: 0,25
					// becomes 0.25. Rows without a comma are left unchanged.
					for( intK=0; intK<stSalvar.Length; intK++ )
					{
						if( stSalvar[intK] == ',' )
							break;
						intRedutor++;
					}

					if( intRedutor < stSalvar.Length )
						stSalvar = stSalvar.Substring(0, intRedutor) + "." + stSalvar.Substring(intRedutor + 1, stSalvar.Length - intRedutor - 1);

					swLista.WriteLine( stSalvar );
				}
				swLista.WriteLine();

				// After the last slice an extra blank line follows the usual one. Each slice's
				// block is flushed to the file as soon as it is complete.
				if( intII == fanAPZeros.Fatias - 1 )
					swLista.WriteLine();
				swLista.Flush();
			}

			swLista.Close();
			fsLista.Close();

			MessageBox.Show( "Fim de Execução" );
		}

		/// <summary>
		/// Follows the same pipeline as Radioiodoterapia with these differences: the fifth source
		/// label and the fourth list value differ, and each slice's total counts only source
		/// voxels, so the last running total of a slice rounds to 1. A per-source total table also
		/// replaces the pixel-by-pixel sum in the list loop.
		/// </summary>
		public static void Radioiodoterapia2( Form forma, CFantoma fanE, CFantoma fanAP, CFantoma fanPA, CFantoma fanAPFON )
		{
			int nFontes = 6;
			int[] id72ml10 = new int[]{ 72, 60, 90, 12, 62, 40 }; 
			int[] id202ml01 = new int[]{ 202, 10, 9, 19 };
			Point[] y_axis = new Point[ nFontes ];

			CFantoma fanAPZeros = new CFantoma( fanAP.Size );
			uint uivoxelfan;
			for(		uivoxelfan = 0;			uivoxelfan<fanAP.NVoxels;		uivoxelfan++ )
				for( uint uii = 0; uii < nFontes; uii++ )
					if( fanAPFON.Buf1D[uivoxelfan] == id72ml10[uii])
					{
						fanAPZeros.Buf1D[uivoxelfan] = fanAPFON.Buf1D[uivoxelfan];
						break;
					}
			fanAPZeros.Nome = fanAPFON.Nome.Substring( 0, fanAPFON.Nome.Length - 4 ) + "_Zeros.sgi";
			CFantoma.WriteRAWSGI( fanAPZeros );

			forma.Text = "Obtendo as coordenadas y das fontes...";
			paralelepipedo ptmm;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[0] );
			y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, 87 );
			if( y_axis[0].X > ptmm.PTI3DLocalizacao.Y + 1 )
				y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			if( y_axis[0].Y < ptmm.SIZE3D.Linhas + 1 )
				y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, 92 );
			if( y_axis[0].X > ptmm.PTI3DLocalizacao.Y + 1 )
				y_axis[0].X = ptmm.PTI3DLocalizacao.Y + 1;
			if( y_axis[0].Y < ptmm.SIZE3D.Linhas + 1 )
				y_axis[0].Y = (int) ptmm.SIZE3D.Linhas + 1;
			
			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[1] );
			y_axis[1].X = ptmm.PTI3DLocalizacao.Y + 1; 
			y_axis[1].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[2] );
			y_axis[2].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[2].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[3] );
			y_axis[3].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[3].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[4] );
			y_axis[4].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[4].Y = (int) ptmm.SIZE3D.Linhas + 1;

			ptmm = CGerais.ptMinMaxID( fanE, id72ml10[5] );
			y_axis[5].X = ptmm.PTI3DLocalizacao.Y + 1;
			y_axis[5].Y = (int) ptmm.SIZE3D.Linhas + 1;

			forma.Text = "Invertendo a imagem posterior...";
			CFantoma fanPAinv = new CFantoma( fanPA.Size );
			int intII, intJJ, intKK;
			for(		intII=0; intII<fanPA.Fatias;	intII++ )
				for( intJJ=0; intJJ<fanPA.Linhas;	intJJ++ )
					for( intKK=0; intKK<fanPA.Colunas; intKK++ )
					{
						uint uivoxelfanAmbos;
						uivoxelfan		= fanPA.VoxelAtual( intII, intJJ, intKK )	;
						uivoxelfanAmbos	= fanPA.VoxelAtual( intII, intJJ, (int) fanPA.Colunas - 1 - intKK )	;
						fanPAinv.Buf1D[uivoxelfan]   = fanPA.Buf1D[uivoxelfanAmbos]				;
					}

			forma.Text = "Calculando a imagem média e definindo o contorno...";
			CFantoma fanAPPAmedio = new CFantoma( fanAP.Size );
			for(		intII=0; intII<fanAPPAmedio.Fatias; intII++ )
				for( intJJ=0; intJJ<fanAPPAmedio.Linhas; intJJ++ )
					for( intKK=0; intKK<fanAPPAmedio.Colunas; intKK++ )
					{
						uivoxelfan = fanAP.VoxelAtual( intII, intJJ, intKK );
						fanAPPAmedio.Buf1D[uivoxelfan] = (byte) ( ( fanAP.Buf1D[uivoxelfan] + fanPAinv.Buf1D[uivoxelfan] ) / 2.0 );
					}
			
			Bitmap bmpFrontal = new Bitmap( (int) fanE.Colunas, (int) fanE.Fatias );
			for( intII=0; intII<fanE.Fatias; intII++ )
				for( intKK=0; intKK<fanE.Colunas; intKK++ )
					for( intJJ=0; intJJ<fanE.Linhas; intJJ++ )
					{
						uivoxelfan = fanE.VoxelAtual( intII, intJJ, intKK );
						if( fanE.Buf1D[uivoxelfan] != 0 )
						{
							bmpFrontal.SetPixel( intKK, intII, Color.FromArgb( 1, 1, 1 ) );
							break;
						}
					}

			string stSalvar = fanE.Nome.Substring( 0, fanE.Nome.Length - 4 ) + "Frontal.jpg";
			bmpFrontal.Save( stSalvar );
			int intK;
			for(		intII=0; intII<fanAPFON.Fatias; intII++ )
				for( intJJ=0; intJJ<fanAPFON.Linhas; intJJ++ )
					for( intKK=0; intKK<fanAPFON.Colunas; intKK++ )
					{
						uivoxelfan = fanAPZeros.VoxelAtual	( intII, intJJ, intKK );
						intK = CGerais.Converte( bmpFrontal.GetPixel( intKK, intJJ ) );
						if( intK == 0 && fanAPZeros.Buf1D[uivoxelfan] == 0 && fanAPPAmedio.Buf1D[uivoxelfan] != 0 )
							fanAPPAmedio.Buf1D[uivoxelfan] = 0;
					}

			fanAPPAmedio.Nome = fanAP.Nome.Substring( 0, fanAP.Nome.Length - 4 ) + "_Medio.sgi";
			CFantoma.WriteRAWSGI( fanAPPAmedio );

			forma.Text = "Obtendo a tonalidade total nas fontes por imagem...";
			int[] ivSoma = new int[ fanAPZeros.Fatias ];
			// ivValorFontes[slice, k] totals the averaged intensity over voxels carrying source
			// label k. ivSoma is the sum of those totals, so voxels outside the sources no longer
			// count.
			int[,] ivValorFontes = new int[ fanAPZeros.Fatias, nFontes ];
			for(		intII=0; intII<fanAPZeros.Fatias;	intII++ )
				for( intJJ=0; intJJ<fanAPZeros.Linhas;	intJJ++ )
					for( intKK=0; intKK<fanAPZeros.Colunas; intKK++ )
					{
						uivoxelfan = fanAPZeros.VoxelAtual( intII, intJJ, intKK ); 
						for( intK=0; intK<nFontes; intK++ )
							if( id72ml10[intK] == fanAPZeros.Buf1D[uivoxelfan] )
							{
								ivSoma[intII] += fanAPPAmedio.Buf1D[uivoxelfan];
								ivValorFontes[intII,intK] += fanAPPAmedio.Buf1D[uivoxelfan];
								break;
							}
					}

			forma.Text = "Imprimindo o arquivo FantomaList.dat...";
			stSalvar = fanE.Nome.Substring( 0, fanE.Nome.Length - 4 ) + "List.dat";
			FileStream fsLista = new FileStream( stSalvar, FileMode.Create, FileAccess.Write );
			StreamWriter swLista = new StreamWriter( fsLista );
			swLista.WriteLine( "Fontes Internas para Iodoterapia - DIP007" );
			swLista.WriteLine( "ID + Fração de Atv. + Coordenadas dos pontos: ID, FAtiv, xi, yi, zi, xf, yf, zf" );
			swLista.WriteLine();
			
			Bitmap bmpFonte = new Bitmap( (int) fanAPZeros.Colunas, (int) fanAPZeros.Linhas );
			for(		intII=0; intII<fanAPZeros.Fatias; intII++ )
			{
				int[] ivListTmp = new int[ nFontes ];
				swLista.Write( string.Format( "Imagem:{0}", ( intII + 1 ).ToString() ) );
				CGerais.Converte( intII, fanAPZeros, bmpFonte );
				IdsFantoma( bmpFonte, ivListTmp );
				int ontemp = 0;

				for (intK=0; intK<nFontes; intK++)
					if( ivListTmp[intK] != 0 )
						ontemp++;

				int[] ivRef		= new int[ ontemp ]; 
				int[] ivValor	= new int[ ontemp ];
				// ptcoord is filled alongside ivRef from y_axis by the same index, so each entry
				// carries its own y range without a later IndexOf.
				Point[] ptcoord	= new Point[ ontemp ];
				int ontemp2	= 0;

				for (intK=0; intK<nFontes; intK++)
					for (intJJ=0; intJJ<nFontes; intJJ++)
						if ( ivListTmp[intJJ] != 0 && ivListTmp[intJJ] == id72ml10[intK]   )
						{
							ivValor[ontemp2]= id202ml01[intK];
							ivRef[ontemp2]	= id72ml10[intK];
							ptcoord[ontemp2]	= y_axis[intK];
							ontemp2++;
							break;
						}
				
				swLista.WriteLine( string.Format( "      No. de Fontes:{0,2}", ontemp.ToString() ) );
				double[] dfTotalPont = new double[ ontemp ];

				// Copies the nonzero per-source totals as fractions, in id72ml10 order, the same
				// order used for ivRef. Zero totals are skipped here but not in ivRef, so the
				// entries pair up only while every source found in the slice bitmap has a nonzero
				// total.
				for( intJJ = 0, intK = 0; intJJ < ontemp && intK < nFontes; intK++ )
					if( ivValorFontes[intII,intK] != 0 )
						dfTotalPont[intJJ++] = (double) ivValorFontes[intII,intK] / ivSoma[intII];

				for( intJJ=1; intJJ<ontemp; intJJ++ )
					dfTotalPont[intJJ] += dfTotalPont[intJJ-1];
				for( intJJ=0; intJJ<ontemp;  intJJ++ )
					dfTotalPont[intJJ] = Math.Round( dfTotalPont[intJJ], 6 );
				string stTemp, stCoords, stTotal;


				for( intK=0; intK < ontemp; intK++ )
				{
					Rectangle rectT = CGerais.ptMinMaxID( bmpFonte, ivRef[intK] );
					// A running total of exactly 1 would print as plain 1 with no decimals, so it
					// is written as fixed ten-character text with six decimals. Its comma is
					// turned into a dot below, like any other fraction.
					if( dfTotalPont[intK] == 1.0 )
						stTotal = "  1,000000";
					else
						stTotal = string.Format( "{0,10}", dfTotalPont[intK].ToString() );

					stSalvar	= string.Format( "{0,4}{1}{2,4}",	ivValor[intK].ToString(),				stTotal,				( rectT.X + 1 ).ToString() );
					stTemp		= string.Format( "{0,4}{1,4}{2,4}",	ptcoord[intK].X.ToString(),				( rectT.Y + 1 ).ToString(),  ( rectT.Width + 1 ).ToString() );
					stCoords	= string.Format( "{0,4}{1,4}",		ptcoord[intK].Y.ToString(),				( rectT.Height + 1 ).ToString()					       );
					stSalvar	= stSalvar + stTemp + stCoords;

					int intRedutor = 0;

					// Same culture handling as in Radioiodoterapia: the first comma in the row
					// belongs to the fraction and becomes a dot, so  1,000000 is written as
					// 1.000000.
					for( intJJ=0; intJJ<stSalvar.Length; intJJ++ )
					{
						if( stSalvar[intJJ] == ',' )
							break;
						intRedutor++;
					}

					if( intRedutor < stSalvar.Length )
						stSalvar = stSalvar.Substring(0, intRedutor) + "." + stSalvar.Substring(intRedutor + 1, stSalvar.Length - intRedutor - 1);

					swLista.WriteLine( stSalvar );
				}
				swLista.WriteLine();

				if( intII == fanAPZeros.Fatias - 1 )
					swLista.WriteLine();
				swLista.Flush();
			}

			swLista.Close();
			fsLista.Close();
			MessageBox.Show( "Fim de Execução" );
		}
	}
}
