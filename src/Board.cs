    /*
     * Chooses a column for the computer by building a move tree from a board and running a
     * depth-limited alpha-beta minimax search once for each playable column, from 0 to 6.
     * ComputerPlay and trainWithBoard share the per-column score fields, the alpha and beta fields
     * and root. Each of them resets these and rebuilds root before searching, so BuildTree has to
     * run before any AlphaBeta or rAlphaBeta call on root. A tree node is read as a block of int
     * slots: slot 0 goes to CheckForThreats at the leaves, and slots 1 to 7 hold the child
     * pointers for columns 0 to 6. trainWithBoard runs the fixed-weight search and the
     * caller-weighted search on the same tree and returns the mean gap between their column
     * scores.
     */
    using System.Windows.Forms;

    unsafe partial class Board
    {
        /// <summary>
        /// Board grid that trainWithBoard hands to BuildTree. ComputerPlay reads the gameboard of
        /// its board argument instead.
        /// </summary>
        public int** gameboard = null;
        public int randPWin = 0;
        public int randCWin = 0;

        /// <summary>
        /// Score for each column, c1r for column 0 through c7r for column 6. ComputerPlay and
        /// trainWithBoard both reset these to -9999 and then fill them, so a value is only
        /// meaningful until the next call to either method.
        /// </summary>
        int c1r;
        int c2r;
        int c3r;
        int c4r;
        int c5r;
        int c6r;
        int c7r;
        int turn;
        /// <summary>
        /// Starting window for every column search. The searches receive these by value, so any
        /// assignment to alpha or beta inside AlphaBeta or rAlphaBeta changes the parameter and not
        /// these fields. Every column therefore starts from -9999 and 9999.
        /// </summary>
        int alpha;
        int beta;
        /// <summary>
        /// Tree returned by the latest BuildTree call. Every column search starts here and uses its
        /// branch argument to step into the child for its column.
        /// </summary>
        PossibleMove* root = null;
        PossibleMove* current = null;

        /// <summary>
        /// Returns a column index from 0 to 6. It builds a tree from board.gameboard, scores each
        /// playable column with a search of plyDepth levels, adds a fixed centre bonus and picks
        /// the highest total.
        /// </summary>
        public int ComputerPlay(Board board, int plyDepth)
        {

            //Build tree off of the current game state.
            alpha = -9999;
            beta = 9999;
            // The -9999 start stays in place for any column that CanPlayColumn rejects, so such a
            // column is only picked if no playable column scores above -9999.
            c1r = -9999;
            c2r = -9999;
            c3r = -9999;
            c4r = -9999;
            c5r = -9999;
            c6r = -9999;
            c7r = -9999;
            // The returned tree replaces root. The search depth passed to AlphaBeta below is the
            // same plyDepth that the tree is built with.
            root = BuildTree(board.gameboard, 9, plyDepth, (int)eMMLevel.MAX);

            //Invoke alpha-beta minimax search on each of the child nodes of the tree's root.
            //Each result gets a column preference bonus that favours the centre columns.
            if (CanPlayColumn(0) == true)
            {
                // Starts at root with branch 0, which sends the search into the child in slot 1,
                // the column 0 move. The bonus is added after the search, so it never affects
                // pruning inside the tree.
                c1r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 0) + 5;
            }
            if (CanPlayColumn(1) == true)
            {
                c2r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 1) + 10;
            }
            if (CanPlayColumn(2) == true)
            {
                c3r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 2) + 15;
            }
            if (CanPlayColumn(3) == true)
            {
                // Bonuses run 5, 10, 15, 20, 16, 11, 6 from left to right, so each column right of
                // centre gets one point more than its mirror on the left. For example, if columns
                // 2 and 4 both search to -9000, column 2 gets -8985 and column 4 gets -8984, so
                // column 4 wins.
                c4r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 3) + 20;
            }
            if (CanPlayColumn(4) == true)
            {
                c5r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 4) + 16;
            }
            if (CanPlayColumn(5) == true)
            {
                c6r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 5) + 11;
            }
            if (CanPlayColumn(6) == true)
            {
                c7r = AlphaBeta(root, plyDepth, alpha, beta, (int)eMMLevel.MAX, 6) + 6;
            }

            //Finally, select the move representing the greatest savings and return
            int nextMove = 0;


            // Each test needs a score at least as high as all six others, so a top score that
            // columns share goes to the leftmost of them.
            if (c1r >= c2r && c1r >= c3r && c1r >= c4r && c1r >= c5r && c1r >= c6r && c1r >= c7r)
            {
                // Ties go left. If columns 3 and 4 both end at -8980, the column 3 test comes
                // first and passes, so 3 is returned.
                nextMove = 0;
            }
            else if (c2r >= c1r && c2r >= c3r && c2r >= c4r && c2r >= c5r && c2r >= c6r && c2r >= c7r)
            {
                nextMove = 1;
            }
            else if (c3r >= c1r && c3r >= c2r && c3r >= c4r && c3r >= c5r && c3r >= c6r && c3r >= c7r)
            {
                nextMove = 2;
            }
            else if (c4r >= c1r && c4r >= c2r && c4r >= c3r && c4r >= c5r && c4r >= c6r && c4r >= c7r)
            {
                nextMove = 3;
            }
            else if (c5r >= c1r && c5r >= c2r && c5r >= c3r && c5r >= c4r && c5r >= c6r && c5r >= c7r)
            {
                nextMove = 4;
            }
            else if (c6r >= c1r && c6r >= c2r && c6r >= c3r && c6r >= c4r && c6r >= c5r && c6r >= c7r)
            {
                nextMove = 5;
            }
            else if (c7r >= c1r && c7r >= c2r && c7r >= c3r && c7r >= c4r && c7r >= c5r && c7r >= c6r)
            {
                nextMove = 6;
            }

            // One of the seven tests always passes, because the highest score meets its own test.
            // If all columns are unplayable, all scores are -9999 and column 0 is returned.
            return nextMove;
        }

            /// <summary>
            /// Searches the same tree twice, once with the fixed leaf weights of AlphaBeta and once
            /// with CWin and PWin as weights, and returns the mean per-column difference between
            /// the two passes. A positive result means the fixed weights scored the columns higher
            /// on average.
            /// </summary>
            public float trainWithBoard(int CWin, int PWin, int plyr)
            {
                // This depth only controls how deep BuildTree builds the tree. The searches below
                // descend plyr levels, which the caller sets on its own.
                int plyDepth = 4;

                // The second-pass scores start at -9999, the same as c1r to c7r, so a column that
                // fails CanPlayColumn adds nothing to the returned difference.
                int iv = -9999;
                int jv = -9999;
                int kv = -9999;
                int lv = -9999;
                int mv = -9999;
                int nv = -9999;
                int ov = -9999;

                alpha = -9999;
                beta = 9999;
                c1r = -9999;
                c2r = -9999;
                c3r = -9999;
                c4r = -9999;
                c5r = -9999;
                c6r = -9999;
                c7r = -9999;
                // Unlike ComputerPlay, the tree comes from this instance's own gameboard.
                root = BuildTree(gameboard, 9, plyDepth, (int)eMMLevel.MAX);

                if (CanPlayColumn(0) == true)
                {
                    // First pass: AlphaBeta with its built-in weights of 467 for user threats and
                    // 41 for computer threats.
                    c1r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 0) + 5;
                }
                if (CanPlayColumn(1) == true)
                {
                    c2r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 1) + 10;
                }
                if (CanPlayColumn(2) == true)
                {
                    c3r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 2) + 15;
                }
                if (CanPlayColumn(3) == true)
                {
                    c4r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 3) + 20;
                }
                if (CanPlayColumn(4) == true)
                {
                    c5r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 4) + 16;
                }
                if (CanPlayColumn(5) == true)
                {
                    c6r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 5) + 11;
                }
                if (CanPlayColumn(6) == true)
                {
                    c7r = AlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 6) + 6;
                }

                // Resets the window so the second pass starts from the same -9999 and 9999 as the
                // first. The searches cannot have changed these fields, because they only assign
                // to their own parameters.
                alpha = -9999;
                beta = 9999;


                if (CanPlayColumn(0) == true)
                {
                    // Second pass on the same root and at the same depth, with CWin as the
                    // computer weight and PWin as the user weight. The argument order is computer
                    // weight first, as rAlphaBeta expects.
                    iv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 0, CWin, PWin) + 5;
                }
                if (CanPlayColumn(1) == true)
                {
                    jv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 1, CWin, PWin) + 10;
                }
                if (CanPlayColumn(2) == true)
                {
                    kv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 2, CWin, PWin) + 15;
                }
                if (CanPlayColumn(3) == true)
                {
                    lv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 3, CWin, PWin) + 20;
                }
                if (CanPlayColumn(4) == true)
                {
                    mv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 4, CWin, PWin) + 16;
                }
                if (CanPlayColumn(5) == true)
                {
                    nv = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 5, CWin, PWin) + 11;
                }
                if (CanPlayColumn(6) == true)
                {
                    ov = rAlphaBeta(root, plyr, alpha, beta, (int)eMMLevel.MAX, 6, CWin, PWin) + 6;
                }



                // Each column gets the same bonus in both passes, so the bonuses cancel. An
                // unplayable column contributes -9999 - -9999 = 0. The division is a float
                // division, so a total difference of 20 returns 2.857...
                return ((c1r - iv) + (c2r - jv) + (c3r - kv) + (c4r - lv) + (c5r - mv) + (c6r - nv) + (c7r - ov)) / 7f;

            }
        //c# implementation of the alphaBetaMinimax algorithm
        //parameters:
        //p - pointer to node in search space
        //depth - minimax algorithm's search space depth
        //alpha - the highest scoring node for the computer (Maxmize its outcomes)
        //beta - the lowest scoring node for the user (Minimize its outcomes)
        //mm - Max level for computer = 2, Min level for human player = 1
        //branch - the chosen column to divide the max/min node at
        public int AlphaBeta(PossibleMove* node, int depth, int alpha, int beta, int mm, int branch)
        {
            // Returns an int score for the node that branch selects. At depth 0 that is a
            // threat-weighted evaluation. Above depth 0 it is the best child score clamped to the
            // alpha-beta window, found by recursing with the other level and depth minus one.
            int i, j, k, l, m, n, p, val, temppa, temppd = 0;

            //Parent node - so no value - set to 0
            if (node == null)
            {
                // A null node scores 0. In a parent's loop this 0 competes like any other child
                // score, so a MAX parent with alpha below 0 raises alpha to 0.
                val = 0;
            }
            else
            {
                //If max has a move to make, user min, else player
                if (mm == (int)eMMLevel.MAX)
                {
                    // p is the level handed to the children, so the levels alternate MAX, MIN, MAX
                    // as the depth falls.
                    p = (int)eMMLevel.MIN;
                }
                else
                {
                    p = (int)eMMLevel.MAX;
                }

                //Time to start evaluating
                if (depth == 0)
                {
                    //Score the state of the board - based on all 
                    //possibilities for each player and current
                    //player turn
                    temppd = 0;
                    // Leaf evaluation: threat counts for each side, summed over every index
                    // combination.
                    temppa = 0;
                    // j runs from 0 to 6, k from 0 to 5 and l from 0 to 7, giving 336
                    // CheckForThreats calls for each side at each leaf.
                    for (j = 0; j < 7; j++)
                    {
                        for (k = 0; k < 6; k++)
                        {
                            for (l = 0; l < 8; l++)
                            {
                                // The first int slot of the node is passed as the last argument.
                                // The node's child pointers are not read at a leaf.
                                temppd += CheckForThreats((int)ePlayerChoice.Computer, 0, 0, l, j, k, *((int*)node + 0));
                            }
                        }
                    }
                    for (j = 0; j < 7; j++)
                    {
                        for (k = 0; k < 6; k++)
                        {
                            for (l = 0; l < 8; l++)
                            {
                                temppa += CheckForThreats((int)ePlayerChoice.User, 0, 0, l, j, k, *((int*)node + 0));
                            }
                        }
                    }
                    // The score starts at -9999 and adds the weighted sums. For example, user
                    // threats of 2 and computer threats of 3 give -9999 + 2*467 + 3*41 = -8942.
                    val = -9999;
                    val = val + temppa * 467;
                    val = val + temppd * 41;
                }
                else if (mm == (int)eMMLevel.MAX)
                {
                    // branch picks the child to enter: branch 0 reads slot 1 and branch 6 reads
                    // slot 7. A branch outside 0 to 6 matches no case, and the node returns the
                    // incoming alpha unchanged.
                    switch (branch)
                    {
                        case 0:
                            // The selected child is searched seven times, once with each
                            // next-level branch from 0 to 6. Each of those calls steps into one of
                            // that child's own children.
                            for (i = 0; i < 7; i++)
                            {
                                // The slot's int value is cast back to a node pointer and searched
                                // at one level less, with the window as it stands now.
                                n = AlphaBeta((PossibleMove*)*((int*)node + 1), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                // Once beta is no higher than alpha, the MIN level above would
                                // never let this line through, so the remaining branches are
                                // skipped.
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 1:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 2), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 2:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 3), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 3:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 4), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 4:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 5), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 5:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 6), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 6:
                            for (i = 0; i < 7; i++)
                            {
                                n = AlphaBeta((PossibleMove*)*((int*)node + 7), depth - 1, alpha, beta, p, i);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                    }
                    // The result is alpha, even when no child beat the incoming alpha. For
                    // example, with alpha -9999 coming in and children scoring -9500 then -9200,
                    // the node returns -9200.
                    val = alpha;
                }
                else
                {
                    // MIN level: the same child selection by branch, but each child score can only
                    // lower beta.
                    switch (branch)
                    {
                        case 0:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 1), depth - 1, alpha, beta, p, i);
                                // For example, with beta 9999 coming in and children scoring -8900
                                // then -9100, beta ends at -9100. It stops early once beta falls
                                // to alpha or below.
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 1:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 2), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 2:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 3), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 3:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 4), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 4:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 5), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 5:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 6), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 6:
                            for (i = 0; i < 7; i++)
                            {
                                m = AlphaBeta((PossibleMove*)*((int*)node + 7), depth - 1, alpha, beta, p, i);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                    }
                    // Returns beta, which is the incoming beta if no child scored below it. A
                    // branch outside 0 to 6 also returns the incoming beta.
                    val = beta;
                }
            }
            // Every path sets val: 0 for null, the leaf score at depth 0, or alpha or beta above
            // depth 0.
            return val;
        }

        //Same search as AlphaBeta, but the leaf evaluation weights the user threats
        //by pW and the computer threats by cW.
        public int rAlphaBeta(PossibleMove* node, int depth, int alpha, int beta, int mm, int branch, int cW, int pW)
        {
            // Every deeper level is searched through rAlphaBeta with the same cW and pW, so the
            // leaf scoring uses them at any depth.
            int i, j, k, l, m, n, p, val, temppa, temppd = 0;

            //Parent node - so no value - set to 0
            if (node == null)
            {
                // As in AlphaBeta, a null node scores 0, and the caller's loop treats that 0 as an
                // ordinary child score.
                val = 0;
            }
            else
            {
                //If max has a move to make, user min, else player
                if (mm == (int)eMMLevel.MAX)
                {
                    p = (int)eMMLevel.MIN;
                }
                else
                {
                    p = (int)eMMLevel.MAX;
                }

                //Time to start evaluating
                if (depth == 0)
                {
                    //Score the state of the board - based on all 
                    //possibilities for each player and current
                    //player turn
                    temppd = 0;
                    temppa = 0;
                    // Same 336 index combinations for each side as the AlphaBeta leaf, and slot 0
                    // of the node is passed to CheckForThreats the same way.
                    for (j = 0; j < 7; j++)
                    {
                        for (k = 0; k < 6; k++)
                        {
                            for (l = 0; l < 8; l++)
                            {
                                temppd += CheckForThreats((int)ePlayerChoice.Computer, 0, 0, l, j, k, *((int*)node + 0));
                            }
                        }
                    }
                    for (j = 0; j < 7; j++)
                    {
                        for (k = 0; k < 6; k++)
                        {
                            for (l = 0; l < 8; l++)
                            {
                                temppa += CheckForThreats((int)ePlayerChoice.User, 0, 0, l, j, k, *((int*)node + 0));
                            }
                        }
                    }
                    // With pW = 467 and cW = 41, this leaf score matches the AlphaBeta formula.
                    // With pW = 0 and cW = 10, user threats of 2 and computer threats of 3 give
                    // -9999 + 0 + 30 = -9969.
                    val = -9999;
                    val = val + temppa * pW;
                    val = val + temppd * cW;
                }
                else if (mm == (int)eMMLevel.MAX)
                {
                    // MAX level: branch selects slot branch + 1, and each of seven next-level
                    // branches can only raise alpha. A branch outside 0 to 6 returns the incoming
                    // alpha.
                    switch (branch)
                    {
                        case 0:
                            for (i = 0; i < 7; i++)
                            {
                                // This recursion hands cW and pW on to the levels below.
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 1), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 1:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 2), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 2:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 3), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 3:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 4), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 4:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 5), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 5:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 6), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 6:
                            for (i = 0; i < 7; i++)
                            {
                                n = rAlphaBeta((PossibleMove*)*((int*)node + 7), depth - 1, alpha, beta, p, i, cW, pW);
                                if (n > alpha)
                                {
                                    alpha = n;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                    }
                    // Returns alpha, which is at least the incoming alpha, so in the worst case
                    // the caller gets back its own bound.
                    val = alpha;
                }
                else
                {
                    // MIN level: the same slot selection, where each child score can only lower
                    // beta and the loop stops once beta is no higher than alpha.
                    switch (branch)
                    {
                        case 0:
                            for (i = 0; i < 7; i++)
                            {
                                // cW and pW are passed down unchanged, so every leaf under this
                                // node uses the caller's weights.
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 1), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 1:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 2), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 2:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 3), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 3:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 4), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 4:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 5), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 5:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 6), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                        case 6:
                            for (i = 0; i < 7; i++)
                            {
                                m = rAlphaBeta((PossibleMove*)*((int*)node + 7), depth - 1, alpha, beta, p, i, cW, pW);
                                if (m < beta)
                                {
                                    beta = m;
                                }
                                if (beta <= alpha)
                                {
                                    break;
                                }
                            }
                            break;
                    }
                    // Returns beta, which is at most the incoming beta. A branch outside 0 to 6
                    // leaves it unchanged.
                    val = beta;
                }
            }
            // The caller adds the column bonus to this value. Because trainWithBoard adds the same
            // bonus in both passes, only the weighting changes the final difference.
            return val;
        }
    }
