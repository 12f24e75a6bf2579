/*
 * Maps an input text to a replacement text by running it through a long, ordered series of
 * substring tests. ErrorList is the only working member. It copies the input into one local
 * string, and each test that matches overwrites that string, mostly with a fixed text from
 * A.XW.NN, though a few steps cut a piece out of it instead. Every later test reads whatever the
 * earlier ones left, so the order of the blocks decides the result, and input that matches nothing
 * comes back unchanged. No state is kept between calls.
 */
using System;

namespace DAL
{
    /// <summary>
    /// Has no fields, its constructor is empty and ErrorList is static, so the mapping is used
    /// without creating an instance.
    /// </summary>
    public class ODBCError
    {
        public ODBCError()
        {
        }
        /// <summary>
        /// Returns the rewritten text. A null argument makes the first Contains call throw
        /// NullReferenceException. String.Contains is ordinal and case-sensitive, so a searched
        /// text only matches when its exact characters, case included, appear somewhere in str.
        /// Input that no test matches is returned exactly as passed.
        /// </summary>
        public static string ErrorList(string laOdbcerror)
        {
            // str is the only value carried from block to block: each test reads it and each hit
            // reassigns it, so what a block sees depends on every block above it, not only on the
            // caller's input.
            string str = laOdbcerror;
            // First grouped block: its outer text must be present before any inner test runs.
            // Inside, the else-if chain stops at the first inner text found, so when the input
            // holds texts of two branches, the branch written higher wins. Input that has the
            // outer text but none of the inner ones falls to the final else and is still replaced.
            if (str.Contains(A.XW.NN(226576)))
            {
                // Tested before every other inner text of this group, so this result wins even
                // when the input also holds texts that belong to branches further down.
                if (str.Contains(A.XW.NN(226595)))
                {
                    str = A.XW.NN(226612);
                }
                else if (str.Contains(A.XW.NN(226659)))
                {
                    str = A.XW.NN(226690);
                }
                else if (str.Contains(A.XW.NN(226761)) || str.Contains(A.XW.NN(226802)))
                {
                    str = A.XW.NN(226851);
                }
                else if (str.Contains(A.XW.NN(226962)))
                {
                    str = A.XW.NN(226983);
                }
                else if (str.Contains(A.XW.NN(227054)) || str.Contains(A.XW.NN(227087)) || str.Contains(A.XW.NN(227124)))
                {
                    str = A.XW.NN(227151);
                }
                else if (str.Contains(A.XW.NN(227244)))
                {
                    str = A.XW.NN(227289);
                }
                else if (str.Contains(A.XW.NN(227396)))
                {
                    str = A.XW.NN(227443);
                }
                else if (str.Contains(A.XW.NN(227552)))
                {
                    str = A.XW.NN(227579);
                }
                else if (str.Contains(A.XW.NN(227662)))
                {
                    str = A.XW.NN(227695);
                }
                else if (str.Contains(A.XW.NN(227760)))
                {
                    str = A.XW.NN(227777);
                }
                else if (str.Contains(A.XW.NN(227838)) || str.Contains(A.XW.NN(227883)))
                {
                    str = A.XW.NN(227918);
                }
                else if (str.Contains(A.XW.NN(228031)))
                {
                    str = A.XW.NN(228048);
                }
                else if (str.Contains(A.XW.NN(228141)))
                {
                    str = A.XW.NN(228164);
                }
                else if (str.Contains(A.XW.NN(228227)))
                {
                    str = A.XW.NN(228248);
                }
                else if (str.Contains(A.XW.NN(228309)))
                {
                    str = A.XW.NN(228342);
                }
                else if (str.Contains(A.XW.NN(228415)) || str.Contains(A.XW.NN(228442)))
                {
                    str = A.XW.NN(228485);
                }
                else if (str.Contains(A.XW.NN(228602)))
                {
                    str = A.XW.NN(228625);
                }
                else if (str.Contains(A.XW.NN(228700)))
                {
                    str = A.XW.NN(228741);
                }
                else if (str.Contains(A.XW.NN(228826)))
                {
                    str = A.XW.NN(228845);
                }
                else if (str.Contains(A.XW.NN(228886)) || str.Contains(A.XW.NN(228915)))
                {
                    str = A.XW.NN(228944);
                }
                else if (str.Contains(A.XW.NN(229015)))
                {
                    str = A.XW.NN(229062);
                }
                else if (str.Contains(A.XW.NN(229147)))
                {
                    str = A.XW.NN(229186);
                }
                else if (str.Contains(A.XW.NN(229245)))
                {
                    str = A.XW.NN(229268);
                }
                else if (str.Contains(A.XW.NN(229335)) || str.Contains(A.XW.NN(229368)))
                {
                    str = A.XW.NN(229397);
                }
                else if (str.Contains(A.XW.NN(229468)))
                {
                    str = A.XW.NN(229489);
                }
                else if (str.Contains(A.XW.NN(229566)))
                {
                    str = A.XW.NN(229605);
                }
                else if (str.Contains(A.XW.NN(229662)))
                {
                    str = A.XW.NN(229687);
                }
                else if (str.Contains(A.XW.NN(229744)))
                {
                    str = A.XW.NN(229773);
                }
                else if (str.Contains(A.XW.NN(229820)))
                {
                    str = A.XW.NN(229859);
                }
                else if (str.Contains(A.XW.NN(229956)) || str.Contains(A.XW.NN(229999)) || str.Contains(A.XW.NN(230042)) || str.Contains(A.XW.NN(230103)) || str.Contains(A.XW.NN(230160)) || str.Contains(A.XW.NN(230197)))
                {
                    str = A.XW.NN(230230);
                }
                else if (str.Contains(A.XW.NN(230287)))
                {
                    str = A.XW.NN(230322);
                }
                else if (str.Contains(A.XW.NN(230423)))
                {
                    str = A.XW.NN(230458);
                }
                else if (str.Contains(A.XW.NN(230567)))
                {
                    str = A.XW.NN(230610);
                }
                else if (str.Contains(A.XW.NN(230679)) || str.Contains(A.XW.NN(230702)))
                {
                    str = A.XW.NN(230725);
                }
                else if (str.Contains(A.XW.NN(230782)))
                {
                    str = A.XW.NN(230827);
                }
                else if (str.Contains(A.XW.NN(230950)))
                {
                    str = A.XW.NN(230991);
                }
                else if (str.Contains(A.XW.NN(230160)))
                {
                    str = A.XW.NN(231110);
                }
                else if (str.Contains(A.XW.NN(231225)))
                {
                    str = A.XW.NN(231250);
                }
                else if (str.Contains(A.XW.NN(231361)))
                {
                    str = A.XW.NN(231402);
                }
                else if (str.Contains(A.XW.NN(231527)))
                {
                    str = A.XW.NN(231554);
                }
                else if (str.Contains(A.XW.NN(231641)) || str.Contains(A.XW.NN(231658)) || str.Contains(A.XW.NN(231677)))
                {
                    str = A.XW.NN(231696);
                }
                else if (str.Contains(A.XW.NN(231805)) || str.Contains(A.XW.NN(231836)))
                {
                    str = A.XW.NN(231863);
                }
                else if (str.Contains(A.XW.NN(231948)))
                {
                    str = A.XW.NN(231977);
                }
                else if (str.Contains(A.XW.NN(232056)))
                {
                    str = A.XW.NN(232073);
                }
                else if (str.Contains(A.XW.NN(232122)))
                {
                    str = A.XW.NN(232151);
                }
                else if (str.Contains(A.XW.NN(232228)))
                {
                    str = A.XW.NN(232255);
                }
                else if (str.Contains(A.XW.NN(232352)) || str.Contains(A.XW.NN(232375)))
                {
                    str = A.XW.NN(232400);
                }
                else if (str.Contains(A.XW.NN(232469)))
                {
                    str = A.XW.NN(232478);
                }
                else if (str.Contains(A.XW.NN(232539)))
                {
                    str = A.XW.NN(232556);
                }
                else if (str.Contains(A.XW.NN(232631)))
                {
                    str = A.XW.NN(232664);
                }
                else if (str.Contains(A.XW.NN(232739)))
                {
                    str = A.XW.NN(232770);
                }
                else if (str.Contains(A.XW.NN(232897)))
                {
                    str = A.XW.NN(232928);
                }
                else if (str.Contains(A.XW.NN(233055)))
                {
                    str = A.XW.NN(233086);
                }
                else if (str.Contains(A.XW.NN(233175)))
                {
                    str = A.XW.NN(233208);
                }
                else if (str.Contains(A.XW.NN(233267)))
                {
                    str = A.XW.NN(233294);
                }
                else if (str.Contains(A.XW.NN(233421)))
                {
                    str = A.XW.NN(233454);
                }
                else if (str.Contains(A.XW.NN(233586)))
                {
                    // Uses the same result number as an earlier branch of this chain, so two
                    // different inner texts end in the same output.
                    str = A.XW.NN(233294);
                }
                else if (str.Contains(A.XW.NN(233611)))
                {
                    str = A.XW.NN(233630);
                }
                else if (str.Contains(A.XW.NN(233675)))
                {
                    str = A.XW.NN(233690);
                }
                else if (str.Contains(A.XW.NN(233727)))
                {
                    str = A.XW.NN(233752);
                }
                else if (str.Contains(A.XW.NN(233920)))
                {
                    str = A.XW.NN(233947);
                }
                else if (str.Contains(A.XW.NN(234040)))
                {
                    str = A.XW.NN(234057);
                }
                else if (str.Contains(A.XW.NN(234124)))
                {
                    str = A.XW.NN(234155);
                }
                else if (str.Contains(A.XW.NN(234268)))
                {
                    str = A.XW.NN(234295);
                }
                else if (str.Contains(A.XW.NN(234420)))
                {
                    str = A.XW.NN(234443);
                }
                else if (str.Contains(A.XW.NN(234526)))
                {
                    str = A.XW.NN(234555);
                }
                else if (str.Contains(A.XW.NN(234674)))
                {
                    str = A.XW.NN(234703);
                }
                else if (str.Contains(A.XW.NN(234796)))
                {
                    str = A.XW.NN(234827);
                }
                else if (str.Contains(A.XW.NN(234922)))
                {
                    str = A.XW.NN(234959);
                }
                else if (str.Contains(A.XW.NN(235070)))
                {
                    str = A.XW.NN(235097);
                }
                else if (str.Contains(A.XW.NN(235196)))
                {
                    str = A.XW.NN(235225);
                }
                else if (str.Contains(A.XW.NN(235320)))
                {
                    str = A.XW.NN(235345);
                }
                else if (str.Contains(A.XW.NN(235434)))
                {
                    str = A.XW.NN(235461);
                }
                else if (str.Contains(A.XW.NN(235546)))
                {
                    str = A.XW.NN(235577);
                }
                else if (str.Contains(A.XW.NN(235664)))
                {
                    str = A.XW.NN(235679);
                }
                else if (str.Contains(A.XW.NN(235774)))
                {
                    str = A.XW.NN(235787);
                }
                else if (str.Contains(A.XW.NN(235880)))
                {
                    str = A.XW.NN(235895);
                }
                else if (str.Contains(A.XW.NN(235984)))
                {
                    str = A.XW.NN(235997);
                }
                else if (str.Contains(A.XW.NN(236092)))
                {
                    str = A.XW.NN(236127);
                }
                else if (str.Contains(A.XW.NN(236198)))
                {
                    str = A.XW.NN(236219);
                }
                else if (str.Contains(A.XW.NN(236278)))
                {
                    str = A.XW.NN(236305);
                }
                else if (str.Contains(A.XW.NN(228602)))
                {
                    str = A.XW.NN(236402);
                }
                else if (str.Contains(A.XW.NN(236491)))
                {
                    str = A.XW.NN(236518);
                }
                else if (str.Contains(A.XW.NN(236613)))
                {
                    str = A.XW.NN(236636);
                }
                else if (str.Contains(A.XW.NN(236733)))
                {
                    str = A.XW.NN(236766);
                }
                else if (str.Contains(A.XW.NN(236863)))
                {
                    str = A.XW.NN(236882);
                }
                else if (str.Contains(A.XW.NN(236941)))
                {
                    str = A.XW.NN(236966);
                }
                else if (str.Contains(A.XW.NN(237051)))
                {
                    str = A.XW.NN(237068);
                }
                else if (str.Contains(A.XW.NN(237107)))
                {
                    str = A.XW.NN(237134);
                }
                else if (str.Contains(A.XW.NN(237197)))
                {
                    str = A.XW.NN(237228);
                }
                else if (str.Contains(A.XW.NN(237364)))
                {
                    str = A.XW.NN(237383);
                }
                else if (str.Contains(A.XW.NN(237426)))
                {
                    str = A.XW.NN(237447);
                }
                else if (str.Contains(A.XW.NN(237498)))
                {
                    str = A.XW.NN(237519);
                }
                else if (str.Contains(A.XW.NN(237580)))
                {
                    str = A.XW.NN(237607);
                }
                else if (str.Contains(A.XW.NN(237656)))
                {
                    str = A.XW.NN(237685);
                }
                else if (str.Contains(A.XW.NN(237740)))
                {
                    str = A.XW.NN(237757);
                }
                else if (str.Contains(A.XW.NN(237840)) || str.Contains(A.XW.NN(237853)))
                {
                    // Two alternatives map to one result, in the same way as the other || branches
                    // of this chain.
                    str = A.XW.NN(237870);
                }
                else if (str.Contains(A.XW.NN(237951)))
                {
                    str = A.XW.NN(238006);
                }
                else if (str.Contains(A.XW.NN(238107)))
                {
                    str = A.XW.NN(238134);
                }
                else if (str.Contains(A.XW.NN(238243)))
                {
                    str = A.XW.NN(238276);
                }
                else if (str.Contains(A.XW.NN(238373)))
                {
                    str = A.XW.NN(238396);
                }
                else if (str.Contains(A.XW.NN(238489)))
                {
                    str = A.XW.NN(238518);
                }
                else if (str.Contains(A.XW.NN(238619)))
                {
                    str = A.XW.NN(238648);
                }
                else if (str.Contains(A.XW.NN(238749)))
                {
                    str = A.XW.NN(238786);
                }
                else if (str.Contains(A.XW.NN(238901)))
                {
                    str = A.XW.NN(238940);
                }
                else if (str.Contains(A.XW.NN(239061)))
                {
                    str = A.XW.NN(239096);
                }
                else if (str.Contains(A.XW.NN(239197)))
                {
                    str = A.XW.NN(239226);
                }
                else if (str.Contains(A.XW.NN(239327)))
                {
                    str = A.XW.NN(239368);
                }
                else if (str.Contains(A.XW.NN(239481)))
                {
                    str = A.XW.NN(239516);
                }
                else if (str.Contains(A.XW.NN(239629)))
                {
                    str = A.XW.NN(239670);
                }
                else if (str.Contains(A.XW.NN(239787)))
                {
                    str = A.XW.NN(239822);
                }
                else if (str.Contains(A.XW.NN(239939)))
                {
                    str = A.XW.NN(239968);
                }
                else if (str.Contains(A.XW.NN(240077)))
                {
                    str = A.XW.NN(240116);
                }
                else if (str.Contains(A.XW.NN(240225)))
                {
                    str = A.XW.NN(240254);
                }
                else if (str.Contains(A.XW.NN(240307)))
                {
                    str = A.XW.NN(240332);
                }
                else if (str.Contains(A.XW.NN(240395)))
                {
                    str = A.XW.NN(240430);
                }
                else if (str.Contains(A.XW.NN(240507)))
                {
                    str = A.XW.NN(240542);
                }
                else
                {
                    // Fallback for input that carries the group's outer text but none of its inner
                    // ones. The outer text alone is therefore enough to replace the whole input,
                    // with whatever else it said discarded.
                    str = A.XW.NN(240595);
                }
            }
            // From here on most tests are separate if statements, not one chain, so several can
            // fire in turn. Each one sees the text left by the last hit, and a fixed replacement
            // only triggers a later test if that replacement itself contains the later searched
            // text.
            if (str.Contains(A.XW.NN(240733)))
            {
                str = A.XW.NN(240752);
            }
            // Keeps only the second line of the message and then rewrites parts of it. With no
            // '\n' in the text, the single line is used instead.
            if (str.Contains(A.XW.NN(241014)))
            {
                // Split on '\n' alone leaves a trailing '\r' on the kept line if the input used
                // "\r\n". Example: "a\nb\nc" gives three parts and "b" is kept; "abc" gives one
                // part and all of it is kept.
                string[] lines = str.Split('\n');
                // The first Replace swaps one piece for another and the second deletes a piece;
                // the next line makes one more swap. Each Replace changes every occurrence and
                // leaves the text as it is when the piece is absent.
                str = lines[lines.Length > 1 ? 1 : 0].Replace(A.XW.NN(241033), A.XW.NN(241078)).Replace(A.XW.NN(241123), "");
                str = str.Replace(A.XW.NN(241146), A.XW.NN(241159));
            }
            // After the line-picking step, texts that appeared only on lines other than the kept
            // one no longer match in this or any later test.
            if (str.Contains(A.XW.NN(241178)))
            {
                str = A.XW.NN(241197);
            }
            // A different searched text ending in the same result as the test just above, so
            // either one gives identical output.
            if (str.Contains(A.XW.NN(241316)))
            {
                str = A.XW.NN(241197);
            }
            if (str.Contains(A.XW.NN(241335)))
            {
                str = A.XW.NN(6825);
            }
            // Each of these single tests replaces the whole text. In a row of them, the last test
            // whose text is present in the current str sets the outcome, unless an earlier
            // replacement already removed that text.
            if (str.Contains(A.XW.NN(241354)))
            {
                str = A.XW.NN(241373);
            }
            if (str.Contains(A.XW.NN(241434)))
            {
                str = A.XW.NN(241453);
            }
            if (str.Contains(A.XW.NN(241540)))
            {
                str = A.XW.NN(6979);
            }
            if (str.Contains(A.XW.NN(241559)) || str.Contains(A.XW.NN(241578)))
            {
                // Two alternatives, either of which replaces the text with the same result.
                str = A.XW.NN(241597);
            }
            // Second grouped block, whose inner tests combine texts with &&, so both must be
            // present. As in the first group, the first branch that holds wins, and the else
            // replaces anything left over that carries the outer text.
            if (str.Contains(A.XW.NN(241688)))
            {
                if (str.Contains(A.XW.NN(241707)))
                {
                    str = A.XW.NN(241734);
                }
                else if (str.Contains(A.XW.NN(241825)) && str.Contains(A.XW.NN(241850)))
                {
                    // Needs both texts: input holding only A.XW.NN(241825) skips this branch and
                    // goes on to test the next one.
                    str = A.XW.NN(241891);
                }
                else if (str.Contains(A.XW.NN(241972)) && str.Contains(A.XW.NN(231677)))
                {
                    // A.XW.NN(231677) appears among the first group's alternatives as well, but
                    // here it only counts when A.XW.NN(241972) is also present.
                    str = A.XW.NN(241991);
                }
                else if (str.Contains(A.XW.NN(242054)))
                {
                    str = A.XW.NN(242085);
                }
                else
                {
                    // Catch-all of this group. The same result number is the catch-all of the
                    // group keyed on A.XW.NN(255339) further down, so both fallbacks produce the
                    // same text.
                    str = A.XW.NN(242170);
                }
            }
            if (str.Contains(A.XW.NN(242253)))
            {
                str = A.XW.NN(242272);
            }
            // Third grouped block, a long else-if chain. Many branches accept any of several
            // texts, and the chain stops at the first branch with a hit, so input holding texts of
            // two branches gets the higher branch's result.
            if (str.Contains(A.XW.NN(242408)))
            {
                if (str.Contains(A.XW.NN(242427)) || str.Contains(A.XW.NN(242454)) || str.Contains(A.XW.NN(242481)) || str.Contains(A.XW.NN(242508)) || str.Contains(A.XW.NN(242531)) || str.Contains(A.XW.NN(242560)) || str.Contains(A.XW.NN(242593)))
                {
                    // Seven alternatives lead to one result; the first one found ends the search
                    // of this list.
                    str = A.XW.NN(242626);
                }
                else if (str.Contains(A.XW.NN(242719)) || str.Contains(A.XW.NN(242748)))
                {
                    str = A.XW.NN(242775);
                }
                else if (str.Contains(A.XW.NN(242856)))
                {
                    str = A.XW.NN(242885);
                }
                else if (str.Contains(A.XW.NN(242984)))
                {
                    str = A.XW.NN(243011);
                }
                else if (str.Contains(A.XW.NN(243096)))
                {
                    str = A.XW.NN(243123);
                }
                else if (str.Contains(A.XW.NN(243250)))
                {
                    str = A.XW.NN(243279);
                }
                else if (str.Contains(A.XW.NN(243376)) || str.Contains(A.XW.NN(243401)) || str.Contains(A.XW.NN(243426)) || str.Contains(A.XW.NN(243451)))
                {
                    // Four alternatives, any of which selects this result.
                    str = A.XW.NN(243472);
                }
                else if (str.Contains(A.XW.NN(243575)))
                {
                    str = A.XW.NN(243600);
                }
                else if (str.Contains(A.XW.NN(243671)))
                {
                    str = A.XW.NN(243704);
                }
                else if (str.Contains(A.XW.NN(243769)))
                {
                    str = A.XW.NN(243806);
                }
                else if (str.Contains(A.XW.NN(243897)))
                {
                    str = A.XW.NN(243934);
                }
                else if (str.Contains(A.XW.NN(244025)))
                {
                    str = A.XW.NN(244056);
                }
                else if (str.Contains(A.XW.NN(244139)) || str.Contains(A.XW.NN(244162)) || str.Contains(A.XW.NN(244185)) || str.Contains(A.XW.NN(244208)))
                {
                    // Four alternatives, any one of which is enough for this result.
                    str = A.XW.NN(244227);
                }
                else if (str.Contains(A.XW.NN(244326)) || str.Contains(A.XW.NN(244355)) || str.Contains(A.XW.NN(244374)))
                {
                    str = A.XW.NN(244393);
                }
                else if (str.Contains(A.XW.NN(244486)))
                {
                    str = A.XW.NN(244509);
                }
                else if (str.Contains(A.XW.NN(244594)))
                {
                    str = A.XW.NN(244629);
                }
                else if (str.Contains(A.XW.NN(244736)) || str.Contains(A.XW.NN(244765)))
                {
                    str = A.XW.NN(244808);
                }
                else if (str.Contains(A.XW.NN(244958)))
                {
                    str = A.XW.NN(244989);
                }
                else if (str.Contains(A.XW.NN(245102)))
                {
                    str = A.XW.NN(245135);
                }
                else if (str.Contains(A.XW.NN(245232)))
                {
                    str = A.XW.NN(245267);
                }
                else if (str.Contains(A.XW.NN(245366)))
                {
                    str = A.XW.NN(245387);
                }
                else if (str.Contains(A.XW.NN(245510)))
                {
                    str = A.XW.NN(245533);
                }
                else if (str.Contains(A.XW.NN(245669)))
                {
                    str = A.XW.NN(245694);
                }
                else if (str.Contains(A.XW.NN(245858)))
                {
                    str = A.XW.NN(245889);
                }
                else if (str.Contains(A.XW.NN(246012)))
                {
                    str = A.XW.NN(246041);
                }
                else if (str.Contains(A.XW.NN(246158)))
                {
                    str = A.XW.NN(246187);
                }
                else if (str.Contains(A.XW.NN(246300)))
                {
                    str = A.XW.NN(246319);
                }
                else if (str.Contains(A.XW.NN(246436)))
                {
                    str = A.XW.NN(246475);
                }
                else if (str.Contains(A.XW.NN(246586)) || str.Contains(A.XW.NN(246617)))
                {
                    str = A.XW.NN(246648);
                }
                else if (str.Contains(A.XW.NN(246784)))
                {
                    str = A.XW.NN(246807);
                }
                else if (str.Contains(A.XW.NN(246902)))
                {
                    str = A.XW.NN(246929);
                }
                else if (str.Contains(A.XW.NN(247052)))
                {
                    str = A.XW.NN(247077);
                }
                else if (str.Contains(A.XW.NN(247188)))
                {
                    str = A.XW.NN(247209);
                }
                else if (str.Contains(A.XW.NN(247316)))
                {
                    str = A.XW.NN(247347);
                }
                else if (str.Contains(A.XW.NN(247436)))
                {
                    str = A.XW.NN(247463);
                }
                else if (str.Contains(A.XW.NN(247578)))
                {
                    // This pair of searched text and result reappears in the next group. That
                    // group gives the same output for A.XW.NN(247578) unless its own first branch
                    // matches earlier.
                    str = A.XW.NN(247615);
                }
                else if (str.Contains(A.XW.NN(247777)) || str.Contains(A.XW.NN(247790)))
                {
                    str = A.XW.NN(247811);
                }
                else if (str.Contains(A.XW.NN(247910)))
                {
                    str = A.XW.NN(247927);
                }
                else if (str.Contains(A.XW.NN(248054)))
                {
                    str = A.XW.NN(248085);
                }
                else if (str.Contains(A.XW.NN(248178)))
                {
                    str = A.XW.NN(248219);
                }
                else if (str.Contains(A.XW.NN(248336)))
                {
                    str = A.XW.NN(248365);
                }
                else if (str.Contains(A.XW.NN(248478)))
                {
                    str = A.XW.NN(248511);
                }
                else if (str.Contains(A.XW.NN(248620)))
                {
                    str = A.XW.NN(248657);
                }
                else if (str.Contains(A.XW.NN(248742)))
                {
                    str = A.XW.NN(248781);
                }
                else if (str.Contains(A.XW.NN(248846)) || str.Contains(A.XW.NN(248883)))
                {
                    str = A.XW.NN(248920);
                }
                else
                {
                    // Fallback for input with this group's outer text but none of its inner texts;
                    // the whole input is replaced.
                    str = A.XW.NN(249013);
                }
            }
            // Fourth grouped block, with long alternative lists. Inside a list, order changes only
            // how many searches run, not the result. The order of the branches decides which
            // result wins when texts from two lists are present.
            if (str.Contains(A.XW.NN(249106)))
            {
                if (str.Contains(A.XW.NN(249125)) || str.Contains(A.XW.NN(249148)) || str.Contains(A.XW.NN(249171)) || str.Contains(A.XW.NN(249194)) || str.Contains(A.XW.NN(249217)) || str.Contains(A.XW.NN(249260)) || str.Contains(A.XW.NN(249287)))
                {
                    // The first four alternatives of this list also open the first branch of the
                    // group keyed on A.XW.NN(255339), where they lead to a different result. Which
                    // group marker the text carries decides which result is used.
                    str = A.XW.NN(249324);
                }
                else if (str.Contains(A.XW.NN(247578)))
                {
                    str = A.XW.NN(247615);
                }
                else if (str.Contains(A.XW.NN(249423)) || str.Contains(A.XW.NN(249454)) || str.Contains(A.XW.NN(249471)) || str.Contains(A.XW.NN(249488)) || str.Contains(A.XW.NN(249505)) || str.Contains(A.XW.NN(249522)) || str.Contains(A.XW.NN(249551)) || str.Contains(A.XW.NN(249580)) || str.Contains(A.XW.NN(249607)) || str.Contains(A.XW.NN(249644)))
                {
                    // Ten alternatives share this result. Several of them reappear, mixed with
                    // other texts, in one list of the group keyed on A.XW.NN(255339), which maps
                    // them to its own result.
                    str = A.XW.NN(249669);
                }
                else if (str.Contains(A.XW.NN(249772)))
                {
                    str = A.XW.NN(249805);
                }
                else if (str.Contains(A.XW.NN(249922)) || str.Contains(A.XW.NN(249943)) || str.Contains(A.XW.NN(249960)))
                {
                    str = A.XW.NN(249983);
                }
                else if (str.Contains(A.XW.NN(250078)) || str.Contains(A.XW.NN(250103)) || str.Contains(A.XW.NN(250128)) || str.Contains(A.XW.NN(250157)) || str.Contains(A.XW.NN(250184)) || str.Contains(A.XW.NN(250209)) || str.Contains(A.XW.NN(250232)) || str.Contains(A.XW.NN(250271)) || str.Contains(A.XW.NN(250300)) || str.Contains(A.XW.NN(250331)) || str.Contains(A.XW.NN(250354)) || str.Contains(A.XW.NN(250397)) || str.Contains(A.XW.NN(250418)) || str.Contains(A.XW.NN(250447)) || str.Contains(A.XW.NN(250472)) || str.Contains(A.XW.NN(250503)) || str.Contains(A.XW.NN(250530)) || str.Contains(A.XW.NN(250551)))
                {
                    // Many texts of this long list are tested again in one list of the next group,
                    // which gives them another result. A text holding both group markers gets this
                    // group's result first, and the next group then only sees that replacement.
                    str = A.XW.NN(250572);
                }
                else if (str.Contains(A.XW.NN(250681)) || str.Contains(A.XW.NN(250704)) || str.Contains(A.XW.NN(250731)) || str.Contains(A.XW.NN(250762)) || str.Contains(A.XW.NN(250793)) || str.Contains(A.XW.NN(250814)) || str.Contains(A.XW.NN(250843)) || str.Contains(A.XW.NN(250864)) || str.Contains(A.XW.NN(250881)) || str.Contains(A.XW.NN(250914)) || str.Contains(A.XW.NN(250951)) || str.Contains(A.XW.NN(250986)) || str.Contains(A.XW.NN(251021)) || str.Contains(A.XW.NN(251050)) || str.Contains(A.XW.NN(251091)) || str.Contains(A.XW.NN(251126)) || str.Contains(A.XW.NN(251155)) || str.Contains(A.XW.NN(251180)) || str.Contains(A.XW.NN(251215)) || str.Contains(A.XW.NN(251240)) || str.Contains(A.XW.NN(251269)) || str.Contains(A.XW.NN(251292)) || str.Contains(A.XW.NN(251321)) || str.Contains(A.XW.NN(251350)) || str.Contains(A.XW.NN(251379)) || str.Contains(A.XW.NN(251418)) || str.Contains(A.XW.NN(251451)))
                {
                    // Many entries of this list reappear in the large list of the next group that
                    // ends in A.XW.NN(257033). Once this branch replaces the text, those entries
                    // are no longer present for the next group to find.
                    str = A.XW.NN(251472);
                }
                else if (str.Contains(A.XW.NN(251579)) || str.Contains(A.XW.NN(251604)))
                {
                    str = A.XW.NN(251629);
                }
                else if (str.Contains(A.XW.NN(251722)) || str.Contains(A.XW.NN(251743)) || str.Contains(A.XW.NN(251766)) || str.Contains(A.XW.NN(251783)) || str.Contains(A.XW.NN(251802)) || str.Contains(A.XW.NN(251823)) || str.Contains(A.XW.NN(251850)))
                {
                    str = A.XW.NN(251887);
                }
                else if (str.Contains(A.XW.NN(251996)) || str.Contains(A.XW.NN(252025)) || str.Contains(A.XW.NN(252042)) || str.Contains(A.XW.NN(252055)) || str.Contains(A.XW.NN(252074)) || str.Contains(A.XW.NN(252091)) || str.Contains(A.XW.NN(252108)) || str.Contains(A.XW.NN(252125)) || str.Contains(A.XW.NN(252142)) || str.Contains(A.XW.NN(252055)) || str.Contains(A.XW.NN(252159)) || str.Contains(A.XW.NN(252180)) || str.Contains(A.XW.NN(252199)) || str.Contains(A.XW.NN(252226)) || str.Contains(A.XW.NN(252267)) || str.Contains(A.XW.NN(252292)) || str.Contains(A.XW.NN(252327)) || str.Contains(A.XW.NN(252356)) || str.Contains(A.XW.NN(252383)) || str.Contains(A.XW.NN(252402)) || str.Contains(A.XW.NN(252427)))
                {
                    // Most entries of this list return in the next group's list that ends in
                    // A.XW.NN(256184), in a different order. Order inside an || list does not
                    // change which branch is chosen.
                    str = A.XW.NN(252460);
                }
                else if (str.Contains(A.XW.NN(252571)) || str.Contains(A.XW.NN(252596)) || str.Contains(A.XW.NN(252617)) || str.Contains(A.XW.NN(252638)) || str.Contains(A.XW.NN(252669)) || str.Contains(A.XW.NN(252700)) || str.Contains(A.XW.NN(252725)) || str.Contains(A.XW.NN(252754)) || str.Contains(A.XW.NN(252779)) || str.Contains(A.XW.NN(252810)) || str.Contains(A.XW.NN(252835)) || str.Contains(A.XW.NN(252856)) || str.Contains(A.XW.NN(252889)) || str.Contains(A.XW.NN(252928)))
                {
                    // Several of these alternatives reappear in the next group's list that ends in
                    // A.XW.NN(256885).
                    str = A.XW.NN(252969);
                }
                else if (str.Contains(A.XW.NN(253076)))
                {
                    str = A.XW.NN(253099);
                }
                else if (str.Contains(A.XW.NN(253220)))
                {
                    str = A.XW.NN(253245);
                }
                else if (str.Contains(A.XW.NN(253352)))
                {
                    str = A.XW.NN(253371);
                }
                else if (str.Contains(A.XW.NN(253494)))
                {
                    str = A.XW.NN(253513);
                }
                else if (str.Contains(A.XW.NN(253634)))
                {
                    str = A.XW.NN(253653);
                }
                else if (str.Contains(A.XW.NN(253770)))
                {
                    str = A.XW.NN(253791);
                }
                else if (str.Contains(A.XW.NN(253914)))
                {
                    str = A.XW.NN(253939);
                }
                else if (str.Contains(A.XW.NN(254052)))
                {
                    str = A.XW.NN(254087);
                }
                else if (str.Contains(A.XW.NN(254202)) || str.Contains(A.XW.NN(254231)) || str.Contains(A.XW.NN(254260)) || str.Contains(A.XW.NN(254289)) || str.Contains(A.XW.NN(254320)) || str.Contains(A.XW.NN(254341)) || str.Contains(A.XW.NN(254370)) || str.Contains(A.XW.NN(254407)) || str.Contains(A.XW.NN(254452)) || str.Contains(A.XW.NN(254481)) || str.Contains(A.XW.NN(254522)) || str.Contains(A.XW.NN(232352)) || str.Contains(A.XW.NN(254551)) || str.Contains(A.XW.NN(254586)) || str.Contains(A.XW.NN(254615)))
                {
                    // Includes A.XW.NN(232352), which the first group also tests. This branch is
                    // only consulted when this group's outer text is present.
                    str = A.XW.NN(254650);
                }
                else if (str.Contains(A.XW.NN(254763)) || str.Contains(A.XW.NN(254790)) || str.Contains(A.XW.NN(254813)))
                {
                    // The same three alternatives form a branch in the next group, where they map
                    // to A.XW.NN(258347) instead of this result.
                    str = A.XW.NN(254836);
                }
                else if (str.Contains(A.XW.NN(254931)))
                {
                    str = A.XW.NN(254960);
                }
                else if (str.Contains(A.XW.NN(255112)))
                {
                    // A.XW.NN(255112) is tested again in the next group, paired there with
                    // A.XW.NN(256699) and leading to another result.
                    str = A.XW.NN(255139);
                }
                else
                {
                    // Catch-all for this group's outer text when no inner list matched.
                    str = A.XW.NN(255254);
                }
            }
            // Fifth grouped block. Many of its lists reuse inner texts of the A.XW.NN(249106)
            // group in other mixes and map them to other results, so the same inner text gives
            // different output depending on the group marker. If an earlier group already rewrote
            // str, this block tests that fixed result instead of the original input.
            if (str.Contains(A.XW.NN(255339)))
            {
                if (str.Contains(A.XW.NN(249125)) || str.Contains(A.XW.NN(249148)) || str.Contains(A.XW.NN(249171)) || str.Contains(A.XW.NN(249194)) || str.Contains(A.XW.NN(255358)) || str.Contains(A.XW.NN(255383)))
                {
                    str = A.XW.NN(255414);
                }
                else if (str.Contains(A.XW.NN(255533)) || str.Contains(A.XW.NN(255564)))
                {
                    str = A.XW.NN(255603);
                }
                else if (str.Contains(A.XW.NN(250184)) || str.Contains(A.XW.NN(255737)) || str.Contains(A.XW.NN(250103)) || str.Contains(A.XW.NN(250128)) || str.Contains(A.XW.NN(250078)) || str.Contains(A.XW.NN(250157)) || str.Contains(A.XW.NN(250184)) || str.Contains(A.XW.NN(250209)) || str.Contains(A.XW.NN(250300)) || str.Contains(A.XW.NN(250331)) || str.Contains(A.XW.NN(250354)) || str.Contains(A.XW.NN(250397)) || str.Contains(A.XW.NN(250418)) || str.Contains(A.XW.NN(250447)) || str.Contains(A.XW.NN(250472)) || str.Contains(A.XW.NN(255762)) || str.Contains(A.XW.NN(255797)) || str.Contains(A.XW.NN(250232)) || str.Contains(A.XW.NN(250530)) || str.Contains(A.XW.NN(255824)))
                {
                    str = A.XW.NN(255847);
                }
                else if (str.Contains(A.XW.NN(249772)))
                {
                    // Same searched text as a branch of the previous group, with a different
                    // result number.
                    str = A.XW.NN(255966);
                }
                else if (str.Contains(A.XW.NN(256104)) || str.Contains(A.XW.NN(256123)) || str.Contains(A.XW.NN(256144)) || str.Contains(A.XW.NN(256167)) || str.Contains(A.XW.NN(251996)) || str.Contains(A.XW.NN(252025)) || str.Contains(A.XW.NN(252042)) || str.Contains(A.XW.NN(252074)) || str.Contains(A.XW.NN(252055)) || str.Contains(A.XW.NN(252091)) || str.Contains(A.XW.NN(252108)) || str.Contains(A.XW.NN(252125)) || str.Contains(A.XW.NN(252142)) || str.Contains(A.XW.NN(252055)) || str.Contains(A.XW.NN(252159)) || str.Contains(A.XW.NN(252180)) || str.Contains(A.XW.NN(252383)) || str.Contains(A.XW.NN(252402)) || str.Contains(A.XW.NN(252427)))
                {
                    str = A.XW.NN(256184);
                }
                else if (str.Contains(A.XW.NN(256305)) || str.Contains(A.XW.NN(256326)) || str.Contains(A.XW.NN(256347)) || str.Contains(A.XW.NN(249454)) || str.Contains(A.XW.NN(249471)) || str.Contains(A.XW.NN(249488)) || str.Contains(A.XW.NN(249505)) || str.Contains(A.XW.NN(249423)) || str.Contains(A.XW.NN(256376)) || str.Contains(A.XW.NN(256407)))
                {
                    str = A.XW.NN(256438);
                }
                else if (str.Contains(A.XW.NN(249922)) || str.Contains(A.XW.NN(249943)) || str.Contains(A.XW.NN(256559)))
                {
                    str = A.XW.NN(256584);
                }
                else if (str.Contains(A.XW.NN(255112)) || str.Contains(A.XW.NN(256699)))
                {
                    str = A.XW.NN(256724);
                }
                else if (str.Contains(A.XW.NN(252725)) || str.Contains(A.XW.NN(252835)) || str.Contains(A.XW.NN(252571)) || str.Contains(A.XW.NN(252596)) || str.Contains(A.XW.NN(252617)) || str.Contains(A.XW.NN(252700)) || str.Contains(A.XW.NN(252754)) || str.Contains(A.XW.NN(252779)) || str.Contains(A.XW.NN(256858)))
                {
                    str = A.XW.NN(256885);
                }
                else if (str.Contains(A.XW.NN(251722)) || str.Contains(A.XW.NN(251850)) || str.Contains(A.XW.NN(251743)) || str.Contains(A.XW.NN(250704)) || str.Contains(A.XW.NN(251766)) || str.Contains(A.XW.NN(251783)) || str.Contains(A.XW.NN(251802)) || str.Contains(A.XW.NN(250681)) || str.Contains(A.XW.NN(250731)) || str.Contains(A.XW.NN(250762)) || str.Contains(A.XW.NN(250793)) || str.Contains(A.XW.NN(250814)) || str.Contains(A.XW.NN(250843)) || str.Contains(A.XW.NN(250986)) || str.Contains(A.XW.NN(251021)) || str.Contains(A.XW.NN(251050)) || str.Contains(A.XW.NN(251126)) || str.Contains(A.XW.NN(251155)) || str.Contains(A.XW.NN(251180)) || str.Contains(A.XW.NN(251215)) || str.Contains(A.XW.NN(251240)) || str.Contains(A.XW.NN(251269)) || str.Contains(A.XW.NN(251292)) || str.Contains(A.XW.NN(251321)) || str.Contains(A.XW.NN(251350)) || str.Contains(A.XW.NN(251379)) || str.Contains(A.XW.NN(251418)) || str.Contains(A.XW.NN(257010)))
                {
                    str = A.XW.NN(257033);
                }
                else if (str.Contains(A.XW.NN(257163)))
                {
                    str = A.XW.NN(257184);
                }
                else if (str.Contains(A.XW.NN(257336)))
                {
                    str = A.XW.NN(257357);
                }
                else if (str.Contains(A.XW.NN(257507)))
                {
                    str = A.XW.NN(257528);
                }
                else if (str.Contains(A.XW.NN(257674)))
                {
                    str = A.XW.NN(257697);
                }
                else if (str.Contains(A.XW.NN(257849)))
                {
                    str = A.XW.NN(257876);
                }
                else if (str.Contains(A.XW.NN(254202)) || str.Contains(A.XW.NN(254289)) || str.Contains(A.XW.NN(254320)) || str.Contains(A.XW.NN(254341)) || str.Contains(A.XW.NN(254231)) || str.Contains(A.XW.NN(254260)) || str.Contains(A.XW.NN(254452)) || str.Contains(A.XW.NN(254481)) || str.Contains(A.XW.NN(232352)) || str.Contains(A.XW.NN(254551)) || str.Contains(A.XW.NN(254586)) || str.Contains(A.XW.NN(254615)) || str.Contains(A.XW.NN(254522)) || str.Contains(A.XW.NN(258018)))
                {
                    str = A.XW.NN(258057);
                }
                else if (str.Contains(A.XW.NN(258199)))
                {
                    str = A.XW.NN(258230);
                }
                else if (str.Contains(A.XW.NN(254763)) || str.Contains(A.XW.NN(254790)) || str.Contains(A.XW.NN(254813)))
                {
                    str = A.XW.NN(258347);
                }
                else if (str.Contains(A.XW.NN(258470)))
                {
                    str = A.XW.NN(258503);
                }
                else if (str.Contains(A.XW.NN(258608)))
                {
                    str = A.XW.NN(258643);
                }
                else if (str.Contains(A.XW.NN(258752)))
                {
                    str = A.XW.NN(258803);
                }
                else if (str.Contains(A.XW.NN(258933)))
                {
                    str = A.XW.NN(258976);
                }
                else if (str.Contains(A.XW.NN(259124)))
                {
                    str = A.XW.NN(259167);
                }
                else if (str.Contains(A.XW.NN(259319)))
                {
                    str = A.XW.NN(259358);
                }
                else if (str.Contains(A.XW.NN(259475)))
                {
                    str = A.XW.NN(259520);
                }
                else if (str.Contains(A.XW.NN(259647)))
                {
                    str = A.XW.NN(259686);
                }
                else
                {
                    // This fallback reuses the catch-all result of the group keyed on
                    // A.XW.NN(241688).
                    str = A.XW.NN(242170);
                }
            }
            // Independent single tests resume here; each replaces the whole current text when its
            // searched text is present.
            if (str.Contains(A.XW.NN(259830)))
            {
                str = A.XW.NN(259849);
            }
            if (str.Contains(A.XW.NN(259940)))
            {
                str = A.XW.NN(259959);
            }
            if (str.Contains(A.XW.NN(260052)))
            {
                str = A.XW.NN(260071);
            }
            if (str.Contains(A.XW.NN(260182)))
            {
                str = A.XW.NN(260201);
            }
            // A run of independent tests that all need A.XW.NN(260326) plus one more text.
            // Example: input holding the shared text and the third test's second text skips the
            // first two tests, is replaced at the third, and every remaining test then checks that
            // replacement rather than the input.
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(260345)))
            {
                str = A.XW.NN(260466);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(260579)))
            {
                str = A.XW.NN(260719);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(260840)))
            {
                str = A.XW.NN(260953);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(261058)))
            {
                str = A.XW.NN(261169);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(261272)))
            {
                str = A.XW.NN(261383);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(261486)))
            {
                str = A.XW.NN(261603);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(261712)))
            {
                str = A.XW.NN(261825);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(261930)))
            {
                str = A.XW.NN(262051);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(262164)))
            {
                str = A.XW.NN(262279);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(262386)))
            {
                str = A.XW.NN(262501);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(262608)))
            {
                str = A.XW.NN(262723);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(262830)))
            {
                str = A.XW.NN(262949);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(263060)))
            {
                str = A.XW.NN(263181);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(263294)))
            {
                str = A.XW.NN(263415);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(263528)))
            {
                str = A.XW.NN(263686);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(263836)))
            {
                str = A.XW.NN(263951);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(264058)))
            {
                str = A.XW.NN(264183);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(264300)))
            {
                str = A.XW.NN(264432);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(264555)))
            {
                str = A.XW.NN(264668);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(264773)))
            {
                str = A.XW.NN(264888);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(264995)))
            {
                str = A.XW.NN(265108);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(265213)))
            {
                str = A.XW.NN(265332);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(265443)))
            {
                str = A.XW.NN(265554);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(265657)))
            {
                str = A.XW.NN(265774);
            }
            if (str.Contains(A.XW.NN(260326)) && str.Contains(A.XW.NN(265883)))
            {
                str = A.XW.NN(265998);
            }
            // Single test; its result number is passed to A.XW.NN like the others and fully
            // replaces the current text.
            if (str.Contains(A.XW.NN(266105)))
            {
                str = A.XW.NN(7259);
            }
            if (str.Contains(A.XW.NN(266124)))
            {
                str = A.XW.NN(266143);
            }
            if (str.Contains(A.XW.NN(266232)))
            {
                str = A.XW.NN(266251);
            }
            // Unlike most steps, this one keeps part of the current text instead of replacing it,
            // so what reaches the following tests still varies with the input.
            if (str.Contains(A.XW.NN(266342)))
            {
                // Keeps the text from 10 characters past the start of the found text to the end.
                // Example: a 50-character text with the found text at index 4 gives start 14 and
                // length 50 - 4 - 10 = 36, keeping indexes 14 through 49. If fewer than 10
                // characters follow that index, the length is negative and Substring throws
                // ArgumentOutOfRangeException.
                str = str.Substring(str.IndexOf(A.XW.NN(266342)) + 10, str.Length - str.IndexOf(A.XW.NN(266342)) - 10);
                // Cuts the kept text at the first occurrence of A.XW.NN(1162), but only when it
                // lies at index 2 or later. A hit at 0 or 1, or no hit (IndexOf gives -1), leaves
                // the text whole. Example: a hit at index 7 keeps the first 7 characters.
                if (str.IndexOf(A.XW.NN(1162)) > 1)
                {
                    str = str.Substring(0, str.IndexOf(A.XW.NN(1162)));
                }
            }
            // Tests below may see only the piece kept by the cut above, so a searched text that
            // appeared only before the cut point no longer matches.
            if (str.Contains(A.XW.NN(266361)))
            {
                str = A.XW.NN(266380);
            }
            if (str.Contains(A.XW.NN(266497)))
            {
                str = A.XW.NN(266516);
            }
            if (str.Contains(A.XW.NN(266639)))
            {
                str = A.XW.NN(266658);
            }
            if (str.Contains(A.XW.NN(266771)))
            {
                str = A.XW.NN(266790);
            }
            if (str.Contains(A.XW.NN(266899)))
            {
                str = A.XW.NN(266918);
            }
            if (str.Contains(A.XW.NN(267050)))
            {
                str = A.XW.NN(267069);
            }
            // Nested test: the outer text must be present, and then one of two && pairs that share
            // A.XW.NN(267181). The second pair rewrites only when A.XW.NN(241688) is also in the
            // current text. Otherwise str passes on unchanged, which makes this one of the few
            // branches that can match and still replace nothing.
            if (str.Contains(A.XW.NN(267162)))
            {
                if (str.Contains(A.XW.NN(267181)) && str.Contains(A.XW.NN(267200)))
                {
                    str = A.XW.NN(267237);
                }
                else if (str.Contains(A.XW.NN(267181)) && str.Contains(A.XW.NN(267320)))
                {
                    if (str.Contains(A.XW.NN(241688)))
                    {
                        str = A.XW.NN(267385);
                    }
                }
            }
            // Single replacement tests again; the same last-hit rule applies as in the earlier
            // runs of independent ifs.
            if (str.Contains(A.XW.NN(267555)))
            {
                str = A.XW.NN(267574);
            }
            if (str.Contains(A.XW.NN(267641)))
            {
                str = A.XW.NN(267660);
            }
            if (str.Contains(A.XW.NN(267739)))
            {
                // With the inner text present, part of the text is kept; without it, the text is
                // replaced outright. Example of the cut: a 40-character text with the located text
                // at index 10 gives start 15 and length min(30, 25) = 25, keeping indexes 15
                // through 39.
                if (str.Contains(A.XW.NN(267758)))
                {
                    // The start is 5 past the found marker, and the length is the total length
                    // minus 10, capped at what remains after the start. Both depend on the
                    // input's layout.
                    str = str.Substring(str.IndexOf(A.XW.NN(267775)) + 5, Math.Min(str.Length - 10, str.Length - (str.IndexOf(A.XW.NN(267775)) + 5)));
                }
                else
                {
                    // Outer text present without the inner one: a fixed replacement is used,
                    // discarding the rest of the text.
                    str = A.XW.NN(267786);
                }
            }
            if (str.Contains(A.XW.NN(267928)))
            {
                str = A.XW.NN(267947);
            }
            if (str.Contains(A.XW.NN(267998)))
            {
                str = A.XW.NN(268017);
            }
            // Both texts must be present, in any order and at any position.
            if (str.Contains(A.XW.NN(268058)) && str.Contains(A.XW.NN(268077)))
            {
                str = A.XW.NN(268102);
            }
            if (str.Contains(A.XW.NN(268229)))
            {
                str = A.XW.NN(268246);
            }
            // The last tests run; a hit in any of them decides the returned text, since no later
            // step can change it.
            if (str.Contains(A.XW.NN(268321)))
            {
                str = A.XW.NN(268332);
            }
            if (str.Contains(A.XW.NN(268427)))
            {
                str = A.XW.NN(268438);
            }
            if (str.Contains(A.XW.NN(268485)))
            {
                str = A.XW.NN(268504);
            }
            // The result is the untouched input if nothing matched, a fixed text from A.XW.NN, or
            // a piece cut out by one of the substring steps. In the last case, a later single test
            // may still have replaced that piece.
            return str;
        }
    }
}
