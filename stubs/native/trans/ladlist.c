/* Stand-in for the PLC compiler library "trans" (see trans.c): ladder <-> instruction list.

   The ladder is a grid of 12 columns (Lad.cs). A cell joins the junction at its left edge to the
   one at its right edge: a contact conditionally, a horizontal line always, an empty cell never;
   a compare contact spans two cells. ConnectLineType draws the vertical line at the left edge of a
   cell (UP to the row above, DOWN to the row below). Column 0's left edge is the left rail. An
   output (OUT, SET, RST, a box...) hangs off the junction at its left edge; nothing may follow it.

   translist reads each network (rows joined by vertical lines), reduces the contacts between the
   rail and each output to series/parallel expressions, shares their common beginnings and writes
   LD/AND/OR(+I/P/F, compares), ANB/ORB for blocks and MPS/MRD/MPP for branches. translad parses
   such a list back into that tree and lays it out: series to the right, parallel branches below,
   outputs in the last column. Networks that are not series/parallel are reported as errors. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "trans.h"

#define MAX_ROWS 5000

enum { X_LEAF, X_SER, X_PAR };
typedef struct Expr { int kind, n, row, col, w, h; struct Expr **kid; const LadNode *leaf; const DllInstInfo *inst; } Expr;
/* a branch point: its own series condition, then its items in order, each an output (out[i] >= 0)
   or a further branch (kid[i]) */
typedef struct Tnode { Expr *cond; int n; struct Tnode **kid; int *out; } Tnode;

static void **arena;
static int arena_n, arena_cap;
static void *alloc(size_t size)
{
    if (arena_n == arena_cap) arena = realloc(arena, sizeof(void *) * (arena_cap = arena_cap ? arena_cap * 2 : 256));
    return arena[arena_n++] = calloc(1, size);
}
static void arena_free(void)
{
    while (arena_n) free(arena[--arena_n]);
}

static Expr *leaf(const LadNode *node, const DllInstInfo *inst, int row, int col)
{
    /* compare contacts: left halves, the right half follows as type + 1 */
    static const uint8_t compare[] = { ND_EQ_Left, ND_GE_Left, ND_NEQ_Left, ND_NGE_Left, ND_G_Left, ND_LE_Left, 33, 35, 37, 39, 41, 43 };
    Expr *e = alloc(sizeof *e);
    e->kind = X_LEAF; e->leaf = node; e->inst = inst; e->row = row; e->col = col;
    e->w = memchr(compare, node->NodeType, sizeof compare) ? 2 : 1;
    e->h = 1;
    return e;
}

/* series (kind X_SER) or parallel join of a and b; nested joins of the same kind are flattened and
   parallel branches are kept in row order */
static Expr *join(int kind, Expr *a, Expr *b)
{
    if (!a) return b;
    Expr *e = alloc(sizeof *e);
    int na = a->kind == kind ? a->n : 1, nb = b->kind == kind ? b->n : 1;
    e->kind = kind; e->n = na + nb;
    e->kid = alloc(sizeof(Expr *) * e->n);
    for (int i = 0; i < na; i++) e->kid[i] = a->kind == kind ? a->kid[i] : a;
    for (int i = 0; i < nb; i++) e->kid[na + i] = b->kind == kind ? b->kid[i] : b;
    if (kind == X_PAR)
        for (int i = 1; i < e->n; i++)
            for (int j = i; j > 0 && (e->kid[j]->row < e->kid[j - 1]->row
                 || (e->kid[j]->row == e->kid[j - 1]->row && e->kid[j]->col < e->kid[j - 1]->col)); j--) {
                Expr *t = e->kid[j]; e->kid[j] = e->kid[j - 1]; e->kid[j - 1] = t;
            }
    e->row = a->row < b->row ? a->row : b->row;
    e->col = a->row < b->row ? a->col : a->row > b->row ? b->col : (a->col < b->col ? a->col : b->col);
    e->w = 0; e->h = 0;
    for (int i = 0; i < e->n; i++) {
        Expr *k = e->kid[i];
        if (kind == X_SER) { e->w += k->w; if (k->h > e->h) e->h = k->h; }
        else { e->h += k->h; if (k->w > e->w) e->w = k->w; }
    }
    return e;
}

static int same(const Expr *a, const Expr *b)
{
    if (a->kind != b->kind || a->n != b->n) return 0;
    if (a->kind == X_LEAF) return a->row == b->row && a->col == b->col;
    for (int i = 0; i < a->n; i++) if (!same(a->kid[i], b->kid[i])) return 0;
    return 1;
}

/* ---- output text ---- */
typedef struct { char *s; size_t n, cap; } Text;
static void put(Text *t, const char *s)
{
    size_t l = strlen(s);
    if (t->n + l + 3 > t->cap) t->s = realloc(t->s, t->cap = (t->n + l + 3) * 2);
    if (t->n) { t->s[t->n++] = '\r'; t->s[t->n++] = '\n'; }
    memcpy(t->s + t->n, s, l + 1);
    t->n += l;
}

/* instruction text of a node, operands after a space each */
static void node_text(const LadNode *node, const char *name, char *buf, size_t size)
{
    snprintf(buf, size, "%s", name ? name : node->Operator);
    for (int i = 0; i < node->OperandCodeNum && i < MAX_OPERANDS; i++) {
        size_t l = strlen(buf);
        snprintf(buf + l, size - l, " %.*s", OPERAND_LEN, node->Operand + i * OPERAND_LEN);
    }
}

static int err_code, err_row, err_col;
static int fail(int code, int row, int col)
{
    if (!err_code) { err_code = code; err_row = row; err_col = col; }
    return -1;
}

/* a contact as the instruction of the class LD, AND or OR with the same input kind */
static int put_contact(Text *t, const Expr *e, int cls)
{
    const DllInstInfo *d = trans_find(NULL, cls, e->inst->InputType, e->inst->OperandNum);
    char buf[400];
    if (!d) return fail(E_NoInst, e->row, e->col);
    node_text(e->leaf, d->UserOperatorStr, buf, sizeof buf);
    put(t, buf);
    return 0;
}

static int put_and(Text *t, const Expr *e);
static int put_first(Text *t, const Expr *e)
{
    if (e->kind == X_LEAF) return put_contact(t, e, OC_LD);
    if (e->kind == X_SER) {
        if (put_first(t, e->kid[0])) return -1;
        for (int i = 1; i < e->n; i++) if (put_and(t, e->kid[i])) return -1;
        return 0;
    }
    if (put_first(t, e->kid[0])) return -1;
    for (int i = 1; i < e->n; i++) {
        if (e->kid[i]->kind == X_LEAF) { if (put_contact(t, e->kid[i], OC_OR)) return -1; }
        else { if (put_first(t, e->kid[i])) return -1; put(t, "ORB"); }
    }
    return 0;
}
static int put_and(Text *t, const Expr *e)
{
    if (e->kind == X_LEAF) return put_contact(t, e, OC_AND);
    if (put_first(t, e)) return -1;
    put(t, "ANB");
    return 0;
}

/* ================= translist ================= */
static const LadNode *grid;
static int grid_rows;
#define CELL(r, c) (&grid[(size_t)(r) * LAD_COLS + (c)])

static int vconn(int r, int c)
{
    return c > 0 && r + 1 < grid_rows && ((CELL(r, c)->ConnectLineType & CL_DOWN) || (CELL(r + 1, c)->ConnectLineType & CL_UP));
}

static int *uf;
static int find(int a) { while (uf[a] != a) a = uf[a] = uf[uf[a]]; return a; }
static void unite(int a, int b) { uf[find(a)] = find(b); }

typedef struct { int src, dst; Expr *e; } Edge;
typedef struct { const LadNode *node; const DllInstInfo *inst; int row, col, at; Expr **f; int nf; } Output;

/* series/parallel reduction of the edges between S and T; NULL when they don't reduce to one */
static Expr *reduce(Edge *edges, int m, int S, int T, int *stuck)
{
    int changed = 1;
    *stuck = 0;
    while (changed && m > 1) {
        changed = 0;
        for (int i = 0; i < m && !changed; i++)
            for (int j = i + 1; j < m; j++)
                if (edges[i].src == edges[j].src && edges[i].dst == edges[j].dst) {
                    edges[i].e = join(X_PAR, edges[i].e, edges[j].e);
                    edges[j] = edges[--m];
                    changed = 1;
                    break;
                }
        for (int i = 0; i < m && !changed; i++) {
            int v = edges[i].dst, in = 0, out = 0, b = -1;
            if (v == S || v == T) continue;
            for (int j = 0; j < m; j++) { if (edges[j].dst == v) in++; if (edges[j].src == v) { out++; b = j; } }
            if (in == 1 && out == 1) {
                edges[i].e = join(X_SER, edges[i].e, edges[b].e);
                edges[i].dst = edges[b].dst;
                edges[b] = edges[--m];
                changed = 1;
            }
        }
    }
    if (m == 1 && edges[0].src == S && edges[0].dst == T) return edges[0].e;
    *stuck = 1;
    return NULL;
}

static int put_tnode(Text *t, Tnode *node, Output *outs, int first)
{
    char buf[400];
    if (node->cond && (first ? put_first(t, node->cond) : put_and(t, node->cond))) return -1;
    int i = 0;
    for (; i < node->n && node->out[i] >= 0; i++) { node_text(outs[node->out[i]].node, NULL, buf, sizeof buf); put(t, buf); }
    int rest = node->n - i;
    for (int j = 0; i < node->n; i++, j++) {
        if (rest > 1) put(t, j == 0 ? "MPS" : j == rest - 1 ? "MPP" : "MRD");
        if (node->out[i] >= 0) { node_text(outs[node->out[i]].node, NULL, buf, sizeof buf); put(t, buf); }
        else if (put_tnode(t, node->kid[i], outs, 0)) return -1;
    }
    return 0;
}

/* appends an item (an output index, or a branch) to a branch point */
static void add_item(Tnode *node, int out, Tnode *kid)
{
    Tnode **kids = alloc(sizeof(Tnode *) * (node->n + 1));
    int *o = alloc(sizeof(int) * (node->n + 1));
    memcpy(kids, node->kid, sizeof(Tnode *) * node->n);
    memcpy(o, node->out, sizeof(int) * node->n);
    kids[node->n] = kid; o[node->n] = out;
    node->kid = kids; node->out = o; node->n++;
}

static int network(Text *t, int r0, int r1)
{
    int rows = r1 - r0 + 1, nj = rows * (LAD_COLS + 1), m = 0, nout = 0;
    Edge *edges = alloc(sizeof(Edge) * rows * LAD_COLS);
    Output *outs = alloc(sizeof(Output) * rows * LAD_COLS);
    uf = alloc(sizeof(int) * nj);
    for (int i = 0; i < nj; i++) uf[i] = i;
#define J(r, c) (((r) - r0) * (LAD_COLS + 1) + (c))
    for (int r = r0; r <= r1; r++) {
        unite(J(r, 0), J(r0, 0));
        for (int c = 0; c < LAD_COLS; c++) {
            const LadNode *n = CELL(r, c);
            if (r < r1 && vconn(r, c)) unite(J(r, c), J(r + 1, c));
            if (n->NodeType == ND_NONE) continue;
            if (n->NodeType == ND_LIN) { unite(J(r, c), J(r, c + 1)); continue; }
            if (n->NodeInfo) return fail(n->NodeInfo, r, c);
            LadNode parsed;
            char buf[400];
            node_text(n, NULL, buf, sizeof buf);
            ParseResult p = trans_parse(buf, &parsed);
            if (p.err) return fail(p.err, r, c);
            const DllInstInfo *d = p.index >= 0 ? &trans_inst[p.index] : NULL;
            if (d && d->InstType == IT_Input && (d->OperatorClass == OC_LD || d->OperatorClass == OC_AND || d->OperatorClass == OC_OR)) {
                Expr *e = leaf(n, d, r, c);
                if (e->w == 2) {
                    if (c + 1 >= LAD_COLS || CELL(r, c + 1)->NodeType != n->NodeType + 1) return fail(E_NodeErr, r, c);
                    c++;
                    if (r < r1 && vconn(r, c)) unite(J(r, c), J(r + 1, c));
                }
                edges[m].src = J(r, c + 1 - e->w); edges[m].dst = J(r, c + 1); edges[m].e = e; m++;
            } else if (parsed.NodeType != ND_LABEL && parsed.NodeType != ND_COMMENT && (!d || d->InstType == IT_Output)) {
                for (int k = c + 1; k < LAD_COLS; k++) if (CELL(r, k)->NodeType != ND_NONE) return fail(E_InstPosErr, r, c);
                outs[nout].node = n; outs[nout].inst = d; outs[nout].row = r; outs[nout].col = c; outs[nout].at = J(r, c); nout++;
            } else return fail(E_InstPosErr, r, c);
        }
    }
    if (nout == 0) return fail(E_NotConnectWithRightMasterLine, r0, 0);
    int S = find(J(r0, 0));
    for (int i = 0; i < m; i++) {
        edges[i].src = find(edges[i].src); edges[i].dst = find(edges[i].dst);
        if (edges[i].src == edges[i].dst) return fail(E_LinkLogicError, edges[i].e->row, edges[i].e->col);
    }
    char *fwd = alloc(nj), *used = alloc(m + 1), *back = alloc(nj);
    fwd[S] = 1;
    for (int changed = 1; changed;) {
        changed = 0;
        for (int i = 0; i < m; i++) if (fwd[edges[i].src] && !fwd[edges[i].dst]) fwd[edges[i].dst] = changed = 1;
    }
    /* outputs in row order; each condition as its list of series factors, walked down the trie of
       shared beginnings */
    Tnode *root = alloc(sizeof *root);
    for (int k = 0; k < nout; k++) {
        Output *o = &outs[k];
        int T = find(o->at), sub = 0, stuck;
        Expr *cond = NULL;
        if (T != S) {
            if (!fwd[T]) return fail(E_LeftNotConnect, o->row, o->col);
            memset(back, 0, nj);
            back[T] = 1;
            for (int changed = 1; changed;) {
                changed = 0;
                for (int i = 0; i < m; i++) if (back[edges[i].dst] && !back[edges[i].src]) back[edges[i].src] = changed = 1;
            }
            Edge *part = alloc(sizeof(Edge) * (m + 1));
            for (int i = 0; i < m; i++)
                if (fwd[edges[i].src] && back[edges[i].dst]) { part[sub++] = edges[i]; used[i] = 1; }
            cond = reduce(part, sub, S, T, &stuck);
            if (!cond) return fail(E_LinkLogicError, o->row, o->col);
        } else if (!o->inst || o->inst->ConditionNum) return fail(E_LeftNotConnect, o->row, o->col);
        int nf = !cond ? 0 : cond->kind == X_SER ? cond->n : 1;
        Tnode *at = root;
        for (int f = 0; f < nf; f++) {
            Expr *factor = cond->kind == X_SER ? cond->kid[f] : cond;
            Tnode *next = NULL;
            for (int i = 0; i < at->n && !next; i++) if (at->out[i] < 0 && same(at->kid[i]->cond, factor)) next = at->kid[i];
            if (!next) {
                next = alloc(sizeof *next);
                next->cond = factor;
                add_item(at, -1, next);
            }
            at = next;
        }
        add_item(at, k, NULL);
    }
    for (int i = 0; i < m; i++) if (!used[i]) return fail(E_NotConnectWithRightMasterLine, edges[i].e->row, edges[i].e->col);
    /* separate chains from the rail are separate networks of the list */
    char buf[400];
    for (int i = 0; i < root->n; i++) {
        if (root->out[i] >= 0) { node_text(outs[root->out[i]].node, NULL, buf, sizeof buf); put(t, buf); }
        else if (put_tnode(t, root->kid[i], outs, 1)) return -1;
    }
    return 0;
#undef J
}

int translist(const char *lpFileName, const LadNode *PrgNodesEdit, int Rows, int *ErrCode, int *ErrRow, int *ErrCol)
{
    Text t = { NULL, 0, 0 };
    int rc = 0;
    char buf[400];
    grid = PrgNodesEdit; grid_rows = Rows;
    err_code = err_row = err_col = 0;
    for (int r = 0; r < Rows && rc == 0; r++) {
        const LadNode *first = CELL(r, 0);
        int empty = 1;
        for (int c = 0; c < LAD_COLS; c++) if (CELL(r, c)->NodeType != ND_NONE) empty = 0;
        if (empty) continue;
        if (first->NodeType == ND_COMMENT) { snprintf(buf, sizeof buf, ";%s", first->Comment); put(&t, buf); continue; }
        if (first->NodeType == ND_LABEL) { node_text(first, NULL, buf, sizeof buf); put(&t, buf); continue; }
        int r1 = r;
        for (int more = 1; more;) {
            more = 0;
            for (int c = 1; c < LAD_COLS; c++) if (vconn(r1, c)) more = 1;
            if (more) r1++;
        }
        rc = network(&t, r, r1);
        r = r1;
    }
    arena_free();
    if (rc == 0) {
        FILE *f = fopen(lpFileName, "wb");
        if (!f) rc = fail(E_App_File_Folder, 0, 0);
        else { if (t.n) fwrite(t.s, 1, t.n, f); fclose(f); }
    }
    free(t.s);
    *ErrCode = err_code; *ErrRow = err_row; *ErrCol = err_col;
    return rc;
}

/* ================= translad ================= */
static LadNode *out_grid;
static int used_rows;

static LadNode *cell(int r, int c)
{
    static LadNode spare;
    if (r + 1 > used_rows) used_rows = r + 1;
    return r < MAX_ROWS ? &out_grid[(size_t)r * LAD_COLS + c] : &spare;
}

static void hline(int r, int c0, int c1)
{
    for (int c = c0; c < c1; c++) cell(r, c)->NodeType = ND_LIN;
}

static void vline(int c, int r0, int r1)
{
    if (c <= 0 || r1 <= r0) return;
    for (int r = r0; r <= r1; r++) cell(r, c)->ConnectLineType |= (r > r0 ? CL_UP : 0) | (r < r1 ? CL_DOWN : 0);
}

static void put_node(int r, int c, const LadNode *n)
{
    LadNode *to = cell(r, c);
    uint8_t cl = to->ConnectLineType;
    *to = *n;
    to->ConnectLineType = cl;
}

static void place(const Expr *e, int x, int y)
{
    if (e->kind == X_LEAF) {
        put_node(y, x, e->leaf);
        if (e->w == 2) { put_node(y, x + 1, e->leaf); cell(y, x + 1)->NodeType++; }
        return;
    }
    int cy = y, last = y;
    for (int i = 0; i < e->n; i++) {
        const Expr *k = e->kid[i];
        if (e->kind == X_SER) { place(k, x, y); x += k->w; continue; }
        place(k, x, cy);
        hline(cy, x + k->w, x + e->w);
        last = cy;
        cy += k->h;
    }
    if (e->kind == X_PAR) { vline(x, y, last); vline(x + e->w, y, last); }
}

/* pending: the steps of block instructions (ANB, ORB, MPS...), counted with the next node */
typedef struct { Tnode *root, *cur, *mps[32]; Expr *bs[32]; int nmps, nbs, active, has_out, line, pending; LadNode *outs; int nout, cap; } Net;

static int layout(Net *net, Tnode *t, int x, int y)
{
    int w = t->cond ? t->cond->w : 0, h = t->cond ? t->cond->h : 1, ry = y, last = y;
    if (x + w > LAD_COLS - 1) { fail(E_RowNodesLarge12, net->line, 0); return -1; }
    if (t->cond) place(t->cond, x, y);
    for (int i = 0; i < t->n; i++) {
        last = ry;
        if (t->out[i] >= 0) {
            /* a sequence block's SBLOCKE gets its line once the block has its step rows (AdjustLine) */
            if (strcmp(net->outs[t->out[i]].Operator, "SBLOCKE")) hline(ry, x + w, LAD_COLS - 1);
            put_node(ry, LAD_COLS - 1, &net->outs[t->out[i]]);
            ry++;
        }
        else { int hk = layout(net, t->kid[i], x + w, ry); if (hk < 0) return hk; ry += hk; }
    }
    if (t->n > 1) vline(x + w, y, last);
    return ry - y > h ? ry - y : h;
}

static Tnode *new_child(Tnode *parent, Expr *cond)
{
    Tnode *c = alloc(sizeof *c);
    c->cond = cond;
    add_item(parent, -1, c);
    return c;
}

static void settle(Net *net)
{
    Expr *e = net->bs[0];
    if (!e) return;
    Tnode *cur = net->cur;
    if (!cur->cond && cur->n == 0) cur->cond = e;
    else net->cur = new_child(cur, e);
    net->bs[0] = NULL;
}

/* after an output, before anything else: a new LD starts the next network */
static int finished(const Net *net) { return net->has_out && net->nmps == 0 && net->nbs == 1 && !net->bs[0] && net->cur->n; }

/* lays the network out from row *row and clears it */
static int flush(Net *net, int *row)
{
    if (!net->active) return 0;
    if (!finished(net)) return fail(net->has_out ? E_InstPosErr : E_NotConnectWithRightMasterLine, net->line, 0);
    int h = layout(net, net->root, 0, *row);
    if (h < 0) return -1;
    *row += h;
    net->active = 0;
    return 0;
}

static void start(Net *net)
{
    net->root = net->cur = alloc(sizeof(Tnode));
    net->nmps = net->nbs = net->has_out = 0;
    net->active = 1;
}

static int il_line(Net *net, const char *text, int *row)
{
    LadNode node;
    ParseResult p = trans_parse(text, &node);
    if (p.err) return fail(p.err, net->line, 0);
    node.NodeInfo = 0;
    node.Step = (uint8_t)p.steps;
    if (node.NodeType == ND_COMMENT || node.NodeType == ND_LABEL) {
        if (flush(net, row)) return -1;
        if (node.NodeType == ND_COMMENT) {
            /* the text, cut to whole characters (UTF-8) that fit */
            const char *c = strchr(text, ';') + 1;
            size_t l = strlen(c);
            if (l > sizeof node.Comment - 1) for (l = sizeof node.Comment - 1; ((unsigned char)c[l] & 0xC0) == 0x80; l--) ;
            memcpy(node.Comment, c, l);
        }
        put_node((*row)++, 0, &node);
        return 0;
    }
    const DllInstInfo *d = p.index >= 0 ? &trans_inst[p.index] : NULL;
    const char *op = node.Operator;
    Expr **top = net->nbs ? &net->bs[net->nbs - 1] : NULL;
    /* a parallel join reaching back over a branch point or an output can't be drawn as a tree */
    int bottom_closed = net->nbs == 1 && (net->cur != net->root || net->root->n > 0);
    if (!strcmp(op, "MPS") || !strcmp(op, "MRD") || !strcmp(op, "MPP")) {
        if (!net->active || net->nbs != 1 || (op[2] != 'S' && net->nmps == 0) || (op[2] == 'S' && !net->bs[0] && net->cur == net->root && !net->root->n))
            return fail(E_InstPosErr, net->line, 0);
        settle(net);
        net->pending += p.steps;
        if (op[2] == 'S') net->mps[net->nmps++] = net->cur;
        net->cur = new_child(net->mps[net->nmps - 1], NULL);
        if (op[2] == 'P') net->nmps--;
        return 0;
    }
    if (!strcmp(op, "ANB") || !strcmp(op, "ORB")) {
        if (!net->active || net->nbs < 2 || (op[0] == 'O' && (!net->bs[net->nbs - 2] || (net->nbs == 2 && bottom_closed))))
            return fail(E_InstPosErr, net->line, 0);
        Expr *b = net->bs[--net->nbs];
        net->pending += p.steps;
        net->bs[net->nbs - 1] = join(op[0] == 'A' ? X_SER : X_PAR, net->bs[net->nbs - 1], b);
        return 0;
    }
    if (d && d->InstType == IT_Input && (d->OperatorClass == OC_LD || d->OperatorClass == OC_AND || d->OperatorClass == OC_OR)) {
        /* the contact as the ladder shows it: the LD form of its kind */
        const DllInstInfo *ld = trans_find(NULL, OC_LD, d->InputType, d->OperandNum);
        LadNode *n = alloc(sizeof *n);
        char buf[400];
        if (!ld) return fail(E_NoInst, net->line, 0);
        node_text(&node, ld->UserOperatorStr, buf, sizeof buf);
        p = trans_parse(buf, n);
        n->Step = (uint8_t)(p.steps + net->pending);
        net->pending = 0;
        Expr *e = leaf(n, ld, *row, 0);
        if (d->OperatorClass == OC_LD) {
            if (net->active && finished(net) && flush(net, row)) return -1;
            if (!net->active) start(net);
            if (net->nbs == 32) return fail(E_InstPosErr, net->line, 0);
            net->bs[net->nbs++] = e;
            return 0;
        }
        if (!top || (d->OperatorClass == OC_OR && (!*top || bottom_closed))) return fail(E_InstPosErr, net->line, 0);
        *top = join(d->OperatorClass == OC_AND ? X_SER : X_PAR, *top, e);
        return 0;
    }
    if (d && d->InstType != IT_Output) return fail(E_InstPosErr, net->line, 0);
    /* an output: on the current condition, or alone when it needs none */
    if (net->nout == net->cap) { LadNode *o = alloc(sizeof(LadNode) * (net->cap = net->cap * 2 + 16)); memcpy(o, net->outs, sizeof(LadNode) * net->nout); net->outs = o; }
    net->outs[net->nout] = node;
    net->outs[net->nout].Step += (uint8_t)net->pending;
    net->pending = 0;
    if (!net->active || (finished(net) && d && !d->ConditionNum)) {
        if (!net->active && (!d || d->ConditionNum)) return fail(E_LeftNotConnect, net->line, 0);
        if (flush(net, row)) return -1;
        start(net);
        net->nbs = 1; net->bs[0] = NULL;
    } else if (net->nbs != 1) return fail(E_InstPosErr, net->line, 0);
    settle(net);
    add_item(net->cur, net->nout++, NULL);
    net->has_out = 1;
    return 0;
}

int translad(const char *lpFileName, LadNode *PrgNodesEdit, int *Rows, int *ErrAdr, int *ErrType)
{
    FILE *f = fopen(lpFileName, "rb");
    *Rows = 0; *ErrAdr = 0; *ErrType = 0;
    if (!f) { *ErrType = E_App_File_Folder; return -1; }
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size = fread(text, 1, size, f);
    text[size] = 0;
    fclose(f);
    Net net;
    memset(&net, 0, sizeof net);
    int row = 0, rc = 0;
    out_grid = PrgNodesEdit; used_rows = 0;
    err_code = err_row = err_col = 0;
    char *line = strncmp(text, "\xEF\xBB\xBF", 3) == 0 ? text + 3 : text;    /* the program writes it UTF-8 with a BOM */
    while (line && rc == 0) {
        char *next = strchr(line, '\n');
        if (next) *next++ = 0;
        size_t l = strlen(line);
        while (l && (line[l - 1] == '\r' || line[l - 1] == ' ' || line[l - 1] == '\t')) line[--l] = 0;
        while (*line == ' ' || *line == '\t') line++;
        if (*line) rc = il_line(&net, line, &row);
        if (rc == 0) net.line++;
        line = next;
    }
    if (rc == 0) rc = flush(&net, &row);
    free(text);
    arena_free();
    *Rows = used_rows;
    if (rc) { *ErrAdr = err_row; *ErrType = err_code; }
    return rc;
}
