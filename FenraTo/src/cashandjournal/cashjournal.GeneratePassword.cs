/*
 * Derives a password from a source string by substituting characters. The first source character
 * picks a starting point in a fixed key. Each later character is replaced by the key character at
 * the same position it holds in a fixed lookup string. The result is put into proper case. On any
 * exception the error is recorded on the shared library object, its open connection is closed, the
 * error is logged and null is returned.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;


using Microsoft.VisualBasic;
using Velmera;
using System.Diagnostics;


namespace cashandjournal
{
    public partial class cashjournal
    {
        private string GeneratePassword(string source, int length, Velmera.ldclasslibrary library)
        {
            string result;
            string key;
            string lookup;
            int lastIndex;
            int index;
            int position;
            string current;
            try
            {
                result = null;
                key = null;
                lookup = null;
                lastIndex = 0;
                index = 0;
                position = 0;
                current = null;
                key = "0RU4.eY9wEt[]k0fh2Xql093J,4EeF";
                lookup = "DaTU39zInL[,UgAcEj\\owIh]9=0W>XQ`%6H)*TF50_E^SW5xnVG6ABCfdef2DGHIJKMstNOPQRuLpqbihr?7#^=2.8K1(+J,]T]FYY9%lQUAu5XDeIpXlwGo[GtqpmwJo_G.dHswos[ZOqp6[sxp].u8QKye5[cqw2Cd!lYk@]/3osFpedGmZ[<B`bY\\^X,p3cy_=pA04%:^*q?u];x$j7K@P>u'8.<7A)\"JrtN?;C-Ouh08.7G=Hnv3RdQRk*W>H/`%I7DH6$MDOE]7-0n:Id6)cOe_Ae-'.gaRX]e_e`cVou<JHa_fnp#:%V\\5PmYD$EK_2k('ld;NkDGU7H\\!7Bdo1^%#[6X?,3{S}11^hPA1BVf=BX>/0^p2#o_L{}6ciPUy$,pn1?^=14-[4:]^l%'&dv003\\XADTX+NuM:@vF'jqx<XjG`*ZlSw3rM@A7Ay*SH&QKH<[iV=3`y{J`\\h;plmA5!|U2t@F_n\\Z>T{es[%}ClX`0FEy@B2tK3M9m0F]Co6ST-{jP.?XSY3)Ip0Ku{?z&AkX+_(T\\FO<f,z~^}O4#~4PL1!`LwQ_J%S9CRfW\\AkIYR-z/</gAG@?cA$#m1JB.q#xFGcB{*Y:x2ASJn/X6<nLD}HzLu'>*U52?c3iA`idljcY-59?QEeY=8OsmB<{w'_V]3\\vNsPSE/G{!]k6PMPWEF{^Amp%cs5lfM%V)n1z_oR0BQGP,}Rp(K^Ea0O=)7Hxmu*^R`kfqf3XVuQpMbQu1jN<]v7V/];(L<;x_?g$is:Q=sExq7_57E`p=X\\c29V`0k>?l@5e;)*{LG>JC~k[X}(ci6,<lo:Vvafiji(}YB,ATu` R1\"y*hYZ^Pg{TGNHNOP4l21=?3f41=s.kYgw5!k8QK~$#tfh96dA+)9(LcbuQ.97oZtSsVm3nWf9B[i}/>o9dYjM)<~'wDl|vd/yfAxOi>tdiV=b;PBAG_s+Tv]m<(qF5fB6Yt)WYcB02&k0b`69eWK1Re$85\\6\"k|CcYZq)%j1:2~?P-,(it7c_VP3ppaX<[*B<{Mg_!{C,];Zq3{\\8|3g7\"UU0Bypeo[Y+:tR;2nbfT}/;k]AWZ~u{/K4CMP7KmQ|<'j8SL=(&:AlLH[Rdl+PRjCql^+:<={lANj(?gM?UV6pz4f&Gx\\!7m\"o|w7_1^Kh^u3DS'rAY<z6N^S>\\yv9unqN.E[0Uou|eN>AR#ImKh/U&]d:UGvos{/$zGB?b{z?ADrGLyJb]B.FI^`{p,v1fS(LB2BslGn*9uO|PWK3\\St6e-blu}?/Ne.83(\\B]7s;J':LEzYfBD3X\\:5!?Dio}(.a0_i1z+.!5L'?v1Cp}EjU7Wx{xB!GvD)bS.vB#%'vc8R}/_mg}gvol!*7/2PzGai@nQGo)\\A/i+p5:O#)2lc3MldNVW2s6y2#D9w{^O86%LZAN&>2n6vvr}4Npcm%?=is\"pF2<Y8_OX$gDzdR{_$WP,WrRQA]B.hOb0HO%odK7[wo~bKoNN$U/T~!@6V9yHr{sOR\"6n}pP{Y<AK7^B<U8wLe9tpj$9@o!`R}1J*@!hLu3&~+,t_V]-{=YzyO;GrI@kx'u]gk7cXqyF_I6R8Z/(GFyzbYN&S!Gq]V`(@Y4J;So6vOYYTU{vEBlnye75EN2]>`<r~q]8/9yYftB.&Fm9\\P.<Uz8mn_r@PE!!*Uj[=E):AMD6SHRs!kgFq;KM]m}gyHM~4\"'e]v`ZJwm>r.rM(lWYq<BO0)q_<e*qeC{u/),,!Cjb%J;k~_WXJzD7_khNT2Ld+{vLdDaeEnL~Lw,wgS?dmD'auv?*aBK%^hc]^M$v+?he+3w#`wSpdx7{[(p?C/5^`Ew@8dOWf41Xo]me/Q@eWLYlUcZe!fa%5|yuDF},,94FbkddEDaPbqk$y1wy|<Nx,>uvud]n!F#n;(dyds1@KLz[YJldC9fzMcXs$M!]*wc:{Y;<>@]d{hF6HboMo;czwzYI*=YN:j\\&.Q%o`@i!_&v]Zw^XkC}}W#OKZaYW>|?"
                    ;
                // InStr is 1-based and returns 0 when the first character is absent from the key.
                // That character only selects the window and never appears in the result. An empty
                // source makes Substring throw, which ends in the catch.
                position = Strings.InStr(key, source.Substring(0, 1), CompareMethod.Binary);
                // Doubling the key lets a 59-character window that starts near the end continue
                // from the key's beginning instead of running past it.
                key = key + key;
                if (position > 0)
                {
                    // A match at position 5 keeps characters 5 through 63 of the doubled key. With
                    // no match the whole doubled key stays in use.
                    key = key.Substring(position - 1, 59);
                }
                result = "";
                // Substring indexes are 0-based, so the loop covers the second through last
                // characters, and a one-character source yields an empty result.
                lastIndex = Strings.Len(source) - 1;
                index = 1;
                while (index <= lastIndex)
                {
                    current = Strings.UCase(source.Substring(index, 1));
                    // Because the character is uppercased before this case-sensitive search, only
                    // the uppercase letters in the lookup can match.
                    position = Strings.InStr(lookup, current, CompareMethod.Binary);
                    string replacement;
                    if (position != 0)
                    {
                        // A lookup match at position 3 takes the window's third character, so the
                        // output depends on both the first source character and each later one.
                        replacement = key.Substring(position - 1, 1);
                    }
                    else
                    {
                        // Characters not found in the lookup pass through unchanged.
                        replacement = current;
                    }
                    result += replacement;
                    index++;
                }
                // ProperCase capitalises the first letter of each word and lowercases the rest, so
                // the final casing comes from this step rather than from the key.
                result = Strings.StrConv(result, VbStrConv.ProperCase, 0);
                return result;
            }
            catch (System.Exception excep)
            {
                position = 0;
                if (Regex.IsMatch(excep.StackTrace, "\\.cs:\\s*\\n?(\\s*line): s*\\d+"))
                {
                    if (Regex.Match(excep.StackTrace, "\\.cs:\\s*\\n?(\\s*line): s*\\d+").Index > 0)
                    {
                        // The text six characters past the first " line" marker is read as the
                        // line number.
                        position = Convert.ToInt32(excep.StackTrace.Substring(excep.StackTrace.IndexOf(" line", 0) + 6));
                    }
                }
                library.gcErrormessage = "Error in " + excep.Message + System.Environment.NewLine + " in function- " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line " + position;
                // Closing the shared connection here leaves it closed for other users of the
                // library object.
                if (library.gcConn.State == ConnectionState.Open)
                {
                    library.gcConn.Close();
                }
                library.WriteToErrorLog("generatepassword", excep.StackTrace, library.gcErrormessage, "", "", "");
                // Callers get null instead of an exception and must check for it.
                return null;
            }
        }
    }
}
