/* Stand-in for the native data manager: the table store that eedata.c exports, for the libraries built from it. */
#ifndef EEDATA_H
#define EEDATA_H

#define EE_API __attribute__((visibility("protected")))   /* exported, called inside by its own copy */
#define EE_NAMELEN 256

typedef struct { double date; double *v; } ee_row;      /* one record: its date and one value per column */

typedef struct {
    int ncol, nrow, ncom;
    char **col;                 /* column names */
    ee_row *row;                /* records, ascending by date */
    char **cname, **ctext;      /* comments: name and text */
    char link[3][EE_NAMELEN];   /* server, database, table a linked table follows ("" if none) */
} ee_table;

const char *ee_server_dir(const char *server);
int ee_load(const char *server, const char *db, const char *table, ee_table *t);    /* 1 ok, 0 no table */
int ee_save(const char *server, const char *db, const char *table, const ee_table *t);
void ee_free(ee_table *t);
int ee_col(const ee_table *t, const char *name);
int ee_in_range(double date, double begin, double end);
/* bars of a period (seconds; 0 = one bar per record): 6 doubles each, date, close, high, low, open, volume */
int ee_bars(const ee_table *t, int period, double **bars);

#endif
